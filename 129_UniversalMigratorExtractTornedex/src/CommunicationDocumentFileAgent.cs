/*
 * Turns each e-mail attachment record into packets for a migration. It can emit a link between the
 * e-mail and the file, the document file, and a single "Latest" version of that file. Each packet
 * is gated by its own include setting, and the version is only reached when document files are
 * included. When the content cache path is enabled, the attachment is fetched through the API
 * client before the version is built. Any error frames from that fetch are yielded ahead of the
 * version packet.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Tornedex;

namespace UniversalMigrator.Extract.Tornedex.Agents;

internal class CommunicationDocumentFileAgent :
	QueryAgent<ActivityMimeAttachmentJson, Include_Any>
{
	#region Constructors

	#endregion

	public required Include_CommunicationRelatedDocumentFile Include_CommunicationRelatedDocumentFile { protected get; init; }

	public required Include_DocumentFile Include_DocumentFile { protected get; init; }

	public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { protected get; init; }

	public required Include_DocumentContent_CachePath Include_DocumentContent_CachePath { protected get; init; }

	/// <summary>
	/// Each attachment is one file of its e-mail, in one version whose content is downloaded into
	/// the cache path; a failed download is kept as an error of the version.
	/// </summary>
	protected override async IAsyncEnumerable<object> ConvertItemAsync(ActivityMimeAttachmentJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
	{
		// Missing ids fall back to UnknownId, so every packet still gets an id and a parent
		// reference.
		var Id = Input.Id ?? UnknownId;
		var CommunicationId = Input.Activity_Id ?? UnknownId;
		// Path.GetFileName keeps only the last path segment, so a name that carries folders cannot
		// escape the cache folder built below.
		var FileName = Path.GetFileName(Input.FileName.Coalesce());
		if (FileName.IsBlank())
		{
			// A blank name becomes "attachment-{Id}". Path.GetExtension finds no dot in it, so
			// Extension ends up empty.
			FileName = $"attachment-{Id}";
		}
		// For "report.final.pdf", Name is "report.final" and Extension is "pdf" once the leading
		// dot is trimmed.
		var Name = Path.GetFileNameWithoutExtension(FileName);
		var Extension = Path.GetExtension(FileName).TrimStart('.');

		if (Include_CommunicationRelatedDocumentFile.IsEnabled())
		{
			yield return new Frame<CommunicationRelatedDocumentFilePacket>
			{
				Original =
				{
					Id = Id,
					Communication = { Id = CommunicationId, Kind = CommunicationRelatedDocumentFilePacketKind.Email },
					DocumentFile = { Id = Id, Kind = CommunicationRelatedDocumentFilePacketKind.Attachment },
				},
			}.CreateIfValid();
		}

		if (Include_DocumentFile.IsEnabled())
		{
			yield return new Frame<DocumentFilePacket>
			{
				Original =
				{
					Id = Id,
					File = { Name = Name, Extension = Extension },
					Parent = PolymorphicIds.From(CommunicationId, MigrationDbContextTables.CommunicationPacket),
				},
				Source = { Content = Serialize(Input), View_Url = GetViewUrl(Input) },
			}.WithMeta(Input).CreateIfValid();

			if (Include_DocumentFileVersion_Latest.IsEnabled())
			{
				// The version id is derived from the file id plus "Latest", so reruns for the same
				// attachment produce the same version id.
				var VersionId = Frame.AggregateId(Id, "Latest");
				// ContentPath stays empty when caching is disabled or the download fails. The
				// version packet is still emitted in that case, just without content.
				var ContentPath = string.Empty;

				if (Include_DocumentContent_CachePath.IsEnabled())
				{
					// The cache path is the folderized attachment id followed by the cleaned file
					// name.
					var FullPath = Include_DocumentContent_CachePath.JoinPath([.. DocumentContentPacket.FolderizeId(Id), FileName]);
					// The comparer receives the expected size and modified time along with the
					// download callback. Its result is null on success.
					var Error = await new DocumentFileComparer
					{
						FullPath = FullPath,
						Size = Input.FileSize,
						Updated_At = Input.ModifiedAt,
					}.AcquireAsync(async () => await ApiClient.ActivityMimeAttachment.DownloadAsync(Input, InputContext.Token).DefaultAwait()).DefaultAwait();

					if (Error is null)
					{
						ContentPath = FullPath;
					}

					// Any error frames are attached to the version id and yielded before the
					// version packet itself.
					foreach (var Item in Frame.FromExceptions(Error, VersionId, MigrationDbContextTables.DocumentFileVersionPacket))
					{
						yield return Item;
					}
				}

				yield return new Frame<DocumentFileVersionPacket>
				{
					Original =
					{
						Id = VersionId,
						DisplayOrder = 1,
						DocumentFile = { Id = Id },
						File = { Name = Name, Extension = Extension },
						Content = { FromPath = ContentPath },
					},
				}.WithMeta(Input).CreateIfValid();
			}
		}
	}
}
