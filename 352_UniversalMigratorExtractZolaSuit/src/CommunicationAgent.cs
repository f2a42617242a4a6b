/*
 * Turns ZolaSuite communications into migration records. GetItemsAsync lists the communications of
 * every matter in the matter cache, merging the per-matter streams. ConvertItemAsync then yields
 * the communication record first. For emails it adds participant records grouped by role and
 * domain. For every attachment it yields a related-document link, a document file and a latest
 * version, after trying to download the content into the document content cache.
 */
using MimeKit.Extensions;
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.ZolaSuite.Agents;
using UniversalMigrator.Connectivity.ZolaSuite;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ZolaSuite.Agents;

class CommunicationAgent : Agent<CommunicationJson, Include_Any>
{
	required public Include_Communication Include_Communication
	{
		protected get;
		init;
	}

	required public Include_CommunicationParticipatingEmailAddress Include_CommunicationParticipatingEmailAddress
	{
		protected get;
		init;
	}

	required public Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter
	{
		protected get;
		init;
	}

	required public Include_CommunicationRelatedDocumentFile Include_CommunicationRelatedDocumentFile
	{
		protected get;
		init;
	}

	required public Include_DocumentFile Include_DocumentFile
	{
		protected get;
		init;
	}

	required public Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest
	{
		protected get;
		init;
	}

	/// <summary>
	/// ConvertItemAsync hands every attachment download to this include through AddToCacheAsync.
	/// </summary>
	required public Include_DocumentContent_CachePath Include_DocumentContent
	{
		protected get;
		init;
	}

	/// <summary>
	/// GetItemsAsync uses the MatterId of each entry in SafeValues to decide which matters to list
	/// communications for.
	/// </summary>
	required public MatterSummaryApiCache Cache
	{
		protected get;
		init;
	}

	protected override async IAsyncEnumerable<object> ConvertItemAsync(CommunicationJson Input, AgentContext InputContext)
	{
		// Yielded before any type-specific or attachment record, so every input produces at least
		// this record.
		yield return new Include_Communication()
		{
			Id = Input.Id,
			MatterId = Input.Matter.MatterId,
			CommunicationType = Input.CommunicationType,
			CommunicationTypeId = Input.CommunicationTypeId,
			CommunicationTypeName = Input.CommunicationTypeName,
			CreatedAt = Input.CreatedAt,
			CreatedBy = Input.CreatedBy,
			Details = Input.Details,
			DetailsTitle = Input.DetailsTitle,
			EliteFilename = Input.EliteFilename,
			FollowupDate = Input.FollowupDate,
			FollowupDateTime = Input.FollowupDateTime,
			ItemType = Input.ItemType,
			Matter = Input.Matter,
			OwnedBy = Input.OwnedBy,
			ParticipatingEmailAddresses = Input.ParticipatingEmailAddresses,
			RelatedDocument = Input.RelatedDocument,
			Title = Input.Title,
			Transcript = Input.Transcript,
			UpdatedAt = Input.UpdatedAt,
			UpdatedBy = Input.UpdatedBy
		};

		switch (Input.CommunicationType)
		{
			case CommunicationJson.CommunicationTypes.Email:
				// An email without Details yields no participant records but still falls through
				// to the attachment handling below.
				if (Input.Details is not null)
				{
					MimeKit.MimeMessage MimeMessage = Input.Details.ToMimeMessage();

					// From is cast so Concat can join the four address lists; ToList materializes
					// them once because the list is filtered twice below.
					var AllRecipients = (MimeMessage.From as IEnumerable<MimeKit.InternetAddress>)
						.Concat(MimeMessage.To)
						.Concat(MimeMessage.Cc)
						.Concat(MimeMessage.Bcc)
						.ToList();

					var LocalRecipients = AllRecipients.OfType<MimeKit.MailboxAddress>();
					var RemoteRecipients = AllRecipients.OfType<MimeKit.GroupAddress>()
					   .SelectMany(x => x.Members.OfType<MimeKit.MailboxAddress>());

					string RemoteUserAgent = MimeMessage.Headers["RemoteUserAgent"];

					(string Domain, MimeKit.MailboxAddress Address, CommunicationParticipatingPacketRole Role)[] RecipientTuples = [
						..LocalRecipients.Select(x => (x.Address[(1 + x.Address.IndexOf('@'))..] , x, CommunicationParticipatingPacketRole.From)),
						..RemoteRecipients.Select(x => (x.Address[(1 + x.Address.IndexOf('@'))..] , x, CommunicationParticipatingPacketRole.External)),
					   ];

					// Walks every declared role in enum order, yielding one record per role and
					// domain pair; roles with no matching addresses yield nothing.
					foreach (CommunicationParticipatingPacketRole Role in Enum.GetValues<CommunicationParticipatingPacketRole>())
					{
						var EmailAddressGroups = RecipientTuples.Where(x => x.Role == Role)
							.GroupBy(x => x.Domain, x => x.Address);

						IEnumerator<IGrouping<string, MimeKit.MailboxAddress>> MailIter =
							EmailAddressGroups.GetEnumerator();

						// Each record carries every address that shares that domain and role, plus
						// the same RemoteUserAgent header value.
						while (MailIter.MoveNext())
							yield return new Include_CommunicationParticipatingEmailAddress()
							{
								CommunicationParticipatingPacketRole = Role,
								CommunicationParticipatingType = CommunicationParticipatingPacketTypes.Email,
								MatterId = Input.Matter.MatterId,
								CommunicationId = Input.Id,
								RemoteEmailAddress = MailIter.Current.Select(x => x.Address),
								RemoteUserAgent = RemoteUserAgent
							};
					}
				}
				break;

			// SMS, note, telephone and standard communications produce only the communication
			// record and their attachments.
			case CommunicationJson.CommunicationTypes.ExternalSms:
			case CommunicationJson.CommunicationTypes.InternalSms:
				break;

			case CommunicationJson.CommunicationTypes.InternalNote:
			case CommunicationJson.CommunicationTypes.ExternalNote:
			case CommunicationJson.CommunicationTypes.Telephone:
			case CommunicationJson.CommunicationTypes.Standard:
				break;
		}

		ImmutableArray<CommunicationAttachmentJson>? Attachments =
			await InputContext.ApiClient.CommunicationAttachment.ListAsync(Input.Id).DefaultAwait();

		foreach (CommunicationAttachmentJson Attachment in Attachments.EnsureNonNullValue('j'))
		{
			yield return new Include_CommunicationRelatedDocumentFile()
			{
				CommunicationId = Input.Id,
				DocumentFileId = Attachment.Id,
				MatterId = Input.Matter.MatterId
			};

			// Fills cache with files to read from later
			Task<TemporaryFile> GetDownloadTask() =>
				InputContext.ApiClient.CommunicationAttachment.DownloadAsync(Input.Id, Attachment.Id);

			// C# forbids yield return inside a try with a catch, so a failure is kept here and
			// reported on the version record rather than thrown. The other attachments still get
			// processed.
			Exception? DownloadError = null;

			try
			{
				await this.Include_DocumentContent.AddToCacheAsync(GetDownloadTask).DefaultAwait();
			}
			catch (Exception CachingError)
			{
				// The original exception stays reachable under Data["Cause"].
				DownloadError = new Exception("Error occurred while downloading document file from Zola");
				DownloadError.Data["Cause"] = CachingError;
			}

			// EditedAt comes from the communication's UpdatedAt, and MatterEmailId is the
			// communication id, tying the file back to its message.
			yield return new Include_DocumentFile()
			{
				Id = Attachment.Id,
				MatterId = Input.Matter.MatterId,
				EditedAt = Input.UpdatedAt,
				DeletedAt = null,
				FileSize = Attachment.FileSize,
				FileType = Attachment.FileType,
				MatterEmailId = Input.Id,
				MetadataDocumentVersionId = null,
				Title = Attachment.Title
			};

			yield return new Include_DocumentFileVersion_Latest()
			{
				ContentHash = Attachment.Digest,
				ContentType = Attachment.ContentType,
				DocumentFileId = Attachment.Id,
				Error = DownloadError,
				FileName = Attachment.Filename ?? $"document.{Attachment.FileType}",
				FileSize = Attachment.FileSize,
				FileType = Attachment.FileType,
				InCloud = false,
				IsPreVersioning = true,
				MatterId = Input.Matter.MatterId,
				Path = Attachment.DownloadUrl,
				Reference = Input.Matter.MatterReference,
				ContentTag = Attachment.Digest,
				VersionCreatedDate = Input.CreatedAt,
				VersionEditedDate = Input.UpdatedAt,
				VersionSaveDate = Input.CreatedAt
			};
		}
	}

	protected override async IAsyncEnumerable<CommunicationJson> GetItemsAsync(CancellationToken Token)
	{
		// Without a default client the agent yields no communications at all.
		ApiClient? ApiClient = this.ApiClients.DefaultClient;

		if (ApiClient is not null)
			await foreach (CommunicationJson CommunicationJson in this.Cache.SafeValues.Select(x =>
				ApiClient.Communication.ListAsync(x.MatterId).AsItems(Token)).MergeAsync(() =>
				AgentConcurrency.WebRequests).DefaultAwait())
				yield return CommunicationJson;
	}
}
