/*
 * Turns each communication record from the cached API query into a stream of migration packets: a
 * communication packet, participant packets for the sender and recipients, links to related
 * matters and documents, and attachment files with their version and content. Memo and Call Log
 * records take the same path and differ in their id prefix and in which field supplies related
 * documents. Email records produce nothing, and any other type throws. Before each group of
 * packets the code yields a PacketLog carrying the id that group is filed under. Every packet
 * passes through one of the required Include_* converters before it is yielded, and attachments
 * are first downloaded to a temporary file.
 */
using Framework.Exceptions.General;
using System.Collections.Immutable;
using System.Text.Json;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.CloudLex.Caching;
using UniversalMigrator.Connectivity.CloudLex;
using UniversalMigrator.Exceptions;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CloudLex.Agents;

/// <summary>
/// Overrides GetItemsAsync to supply the records and ConvertItemAsync to expand each one. Because
/// every converter property is required, all of them must be set when the agent is initialized.
/// </summary>
internal class CommunicationAgent : Agent<CommunicationJson, Include_Any>
{
	/// <summary>
	/// Converts the single top-level communication packet for both Memo and Call Log records.
	/// </summary>
	public required Include_Communication Include_Communication { protected get; init; }

	/// <summary>
	/// Converts the sender packet and every recipient packet.
	/// </summary>
	public required Include_CommunicationParticipatingEmailAddress Include_CommunicationParticipatingEmailAddress { protected get; init; }
	public required Include_CommunicationParticipatingUser Include_CommunicationParticipatingUser { protected get; init; }
	/// <summary>
	/// Used once per record, and only when it has related matters.
	/// </summary>
	public required Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { protected get; init; }
	/// <summary>
	/// Used once per record, and only when it has related document ids (Documents for Memo,
	/// Document_Link for Call Log).
	/// </summary>
	public required Include_CommunicationRelatedDocumentFile Include_CommunicationRelatedDocumentFile { protected get; init; }

	/// <summary>
	/// The next three converters handle each downloaded attachment in order: the file record, then
	/// its latest version, then its content.
	/// </summary>
	public required Include_DocumentFile Include_DocumentFile { protected get; init; }
	public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { protected get; init; }
	public required Include_DocumentContent_CachePath Include_DocumentContent_CachePath { protected get; init; }

	/// <summary>
	/// The item source, returned unchanged by GetItemsAsync.
	/// </summary>
	public required CommunicationApiQuery Cache { protected get; init; }

	/// <summary>
	/// An async iterator that yields PacketLog markers and converted packets for one record. The
	/// caller receives them in the order produced, so all child packets come after the
	/// communication packet they point to through CommunicationPacketId.
	/// </summary>
	protected override async IAsyncEnumerable<object> ConvertItemAsync(CommunicationJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
	{
		var Date = Input.Date;
		// The approval date stays null unless the record has text. For example, Text "Hello" gives
		// DateOfApproval = Date, while Text "" or null leaves it null.
		var DateOfApproval = (DateTimeOffset?) null;

		if (Input.Text != null && Input.Text.Length > 0)
		{
			DateOfApproval = Date;
		}

		// The record's Type string chooses the branch. The comparisons are exact and
		// case-sensitive.
		if (Input.Type == "Memo")
		{
			// For example, Id 42 gives "Memo_42". Every child packet stores this value as
			// CommunicationPacketId, which ties it to this communication.
			var PacketId = $"Memo_{Input.Id}";

			yield return new PacketLog(
				PacketId: PacketId);

			{
				// Category is always empty here.
				var data = new CommunicationPacket(
					PacketId: PacketId,
					Id: Input.Id,
					Type: CommunicationPacketType.Memo,
					Subject: Input.Summary,
					Text: Input.Text,
					Category: "",
					Comment: Input.Comment,
					Date: Input.Date,
					DateOfApproval: DateOfApproval);

				yield return await Include_Communication.ConvertAsync(PacketId, data);
			}

			// Supply the Memo.

			{
				// The sender is taken from the record creation officer. The Text, InternalPeople,
				// Email and Company arrays each hold one entry, so position 0 describes the same
				// participant in all of them.
				var role = CommunicationParticipatingPacketRole.Sender;

				var data = new CommunicationParticipatingPacket(
					PacketId: PacketId,
					CommunicationPacketId: PacketId,
					Role: role,
					Text: new[]
					{
						(string) null,
					},
					InternalPeople: new[]
					{
						Input.RecordCreationOfficer_FirstName,
					},
					Email: new [] {
						Input.RecordCreationOfficer_Email
					},
					Company: new[]
					{
						"",
					});

				// The role enum prints by name, so Id 42 gives
				// "Memo_ParticipatingEmailAddress_Sender_42". The packet keeps the communication
				// PacketId, while the converter and the log use this id.
				var SenderEmailAddress = $"Memo_ParticipatingEmailAddress_{role}_{Input.Id}";

				yield return new PacketLog(
					PacketId: SenderEmailAddress);

				yield return await Include_CommunicationParticipatingEmailAddress.ConvertAsync(SenderEmailAddress, data);
			}

			// Receive the Memo.

			foreach (var role in new[]
			{
				CommunicationParticipatingPacketRole.Recipient_To,
				CommunicationParticipatingPacketRole.Recipient_CC,
				CommunicationParticipatingPacketRole.Recipient_BC,
			})
			{
				// The outer loop runs over three roles, so each recipient is emitted three times,
				// once as To, once as CC and once as BC. The index keeps the ids of different
				// recipients apart.
				foreach (var item in Input.Recipients.WhereIsNotDefaultOrEmpty().WithIndex())
				{
					var Type = (ImmutableArray<string>?) Input.Type_1;
					var InternalPeople = (ImmutableArray<string>?) Input.Internal_People;
					var ExternalPeople = (ImmutableArray<string>?) Input.Name_External_People;
					var Email = (ImmutableArray<string>?) Input.Email_Address;
					var Company = (ImmutableArray<string>?) Input.Company;
					var Department = (ImmutableArray<string>?) Input.Department;

					// To takes People_Correspondence_Type and Internal_People. CC and BC use their
					// own type and internal-people fields. External name, email, company and
					// department come from the same recipient fields for all three roles. The
					// default case throws for any role outside the three listed.
					switch (role)
					{
#pragma warning disable format
						case CommunicationParticipatingPacketRole.Recipient_To      : (Type, InternalPeople, ExternalPeople, Email, Company, Department) = (item.Value.People_Correspondence_Type, item.Value.Internal_People, item.Value.Name_External_People, item.Value.Email_Address, item.Value.Company, item.Value.Department); break;
						case CommunicationParticipatingPacketRole.Recipient_CC      : (Type, InternalPeople, ExternalPeople, Email, Company, Department) = (item.Value.CC_Type,                 item.Value.CC_Internal_People_,            item.Value.Name_External_People, item.Value.Email_Address, item.Value.Company, item.Value.Department); break;
						case CommunicationParticipatingPacketRole.Recipient_BC      : (Type, InternalPeople, ExternalPeople, Email, Company, Department) = (item.Value.BC_Type,                 item.Value.BC_Internal_People_,            item.Value.Name_External_People, item.Value.Email_Address, item.Value.Company, item.Value.Department); break;
						default: throw new InvalidOperationException(role.ToString());
#pragma warning restore format
					}

					// Supply the Memo.

					{
						var data = new CommunicationParticipatingPacket(
							PacketId: PacketId,
							CommunicationPacketId: PacketId,
							Role: role,
							Text: Type,
							InternalPeople: InternalPeople,
							Email: Email,
							Company: Company);

						// For example, recipient index 1 of record 42 as CC gives
						// "Memo_ParticipatingEmailAddress_Recipient_CC_42-1".
						var ParticipatingEmailAddress = $"Memo_ParticipatingEmailAddress_{role}_{Input.Id}-{item.Index}";

						yield return new PacketLog(
							PacketId: ParticipatingEmailAddress);

						yield return await Include_CommunicationParticipatingEmailAddress.ConvertAsync(ParticipatingEmailAddress, data);
					}
				}
			}

			// associated data.

			if (Input.Matters is { Length: > 0 })
			{
				// One packet carries the whole Matters collection, filed under
				// "Memo_RelatedMatters_{Id}". Nothing is emitted when Matters is null or empty.
				var ParticipatingEmailAddress = $"Memo_RelatedMatters_{Input.Id}";

				yield return new PacketLog(
					PacketId: ParticipatingEmailAddress);

				var data = new CommunicationRelatedMatterPacket(
					PacketId: ParticipatingEmailAddress,
					CommunicationPacketId: PacketId,
					MatterId: Input.Matters);

				yield return await Include_CommunicationRelatedMatter.ConvertAsync(ParticipatingEmailAddress, data);
			}

			if (Input.Documents is { Length: > 0 })
			{
				// For Memo records the linked document ids come from Documents.
				var ParticipatingEmailAddress = $"Memo_RelatedDocuments_{Input.Id}";

				yield return new PacketLog(
					PacketId: ParticipatingEmailAddress);

				var data = new CommunicationRelatedDocumentFilePacket(
					PacketId: ParticipatingEmailAddress,
					CommunicationPacketId: PacketId,
					DocumentFileId: Input.Documents);

				yield return await Include_CommunicationRelatedDocumentFile.ConvertAsync(ParticipatingEmailAddress, data);
			}

			// attachment

			foreach (var item in Input.Attachments.WhereIsNotDefaultOrEmpty().WithIndex())
			{
				// Every packet for an attachment, whether log, file, version or content, is filed
				// under its Attachment_Id.
				var attachment = item.Value;

				yield return new PacketLog(
					PacketId: attachment.Attachment_Id);

				// Get the attachment.

				TemporaryFile tempfile = null;

				// Any download exception is reported through ErrorExceptionAsync rather than
				// ending the iteration. tempfile then stays null, so the attachment is skipped
				// after its PacketLog has already been yielded.
				try
				{
					tempfile = await ApiClient.Blob.DownloadAttachmentAsync(attachment.Attachment_Id);
				}
				catch (Exception exception)
				{
					await this.ErrorExceptionAsync(exception);
				}

				// It is not available.

				if (tempfile == null)
				{
					// Without this check, the content step would dereference the missing file.
					continue;
				}

				// Add the attachment to the document repository.

				var data = new DocumentFilePacket(
					PacketId: attachment.Attachment_Id,
					CommunicationPacketId: PacketId,
					FileType: DocumentFilePacketType.Electronic,
					FileDeleted: attachment.Deleted,
					FileToDelete: false,
					EntityOne_Id: Input.Contact_Id,
					EntityTwo_Id: null,
					EntityThree_Id: null,
					Name: attachment.Name,
					CheckedOut: false,
					CheckedOutBy: null);

				// The file is linked both to the communication and, as its first entity, to the
				// record's Contact_Id.
				yield return await Include_DocumentFile.ConvertAsync(attachment.Attachment_Id, data);

				// File Versions

				{
					// The attachment's creation time and creator serve as the approval time, the
					// approver and the author.
					var ApprovedAt = attachment.Created;
					var ApprovedBy = attachment.Created_By;
					var Author = attachment.Created_By;

					var version = new DocumentFileVersionPacket(
						PacketId: attachment.Attachment_Id,
						DocumentFileId: attachment.Attachment_Id,
						ApprovedAt: ApprovedAt,
						ApprovedBy: ApprovedBy,
						Author: Author,
						RecordId: null);

					yield return await Include_DocumentFileVersion_Latest.ConvertAsync(attachment.Attachment_Id, version);
				}

				// Content

				{
					// Content is referenced by the temporary file's full path rather than carried
					// inline, so Blob is null. Length is the file's size in bytes narrowed to int.
					var content = new DocumentContentPacket(
						PacketId: attachment.Attachment_Id,
						Version: LibreOfficeVersionCode,
						Length: (int) tempfile.File.Length,
						CachePath: tempfile.File.FullName,
						Blob: null);

					yield return await Include_DocumentContent_CachePath.ConvertAsync(attachment.Attachment_Id, content);
				}
			}
		}
		else if (Input.Type == "Call Log")
		{
			// Mirrors the Memo branch with a "Call_" prefix, so Id 42 gives "Call_42".
			var PacketId = $"Call_{Input.Id}";

			yield return new PacketLog(
				PacketId: PacketId);

			{
				var data = new CommunicationPacket(
					PacketId: PacketId,
					Id: Input.Id,
					Type: CommunicationPacketType.Call,
					Subject: Input.Summary,
					Text: Input.Text,
					Category: "",
					Comment: Input.Comment,
					Date: Input.Date,
					DateOfApproval: DateOfApproval);

				yield return await Include_Communication.ConvertAsync(PacketId, data);
			}

			// Supply the Call Log.

			{
				var role = CommunicationParticipatingPacketRole.Sender;

				var data = new CommunicationParticipatingPacket(
					PacketId: PacketId,
					CommunicationPacketId: PacketId,
					Role: role,
					Text: new[]
					{
						(string) null,
					},
					InternalPeople: new[]
					{
						Input.RecordCreationOfficer_FirstName,
					},
					Email: new [] {
						Input.RecordCreationOfficer_Email
					},
					Company: new[]
					{
						"",
					});

				// For example, "Call_ParticipatingEmailAddress_Sender_42".
				var SenderEmailAddress = $"Call_ParticipatingEmailAddress_{role}_{Input.Id}";

				yield return new PacketLog(
					PacketId: SenderEmailAddress);

				yield return await Include_CommunicationParticipatingEmailAddress.ConvertAsync(SenderEmailAddress, data);
			}

			// Receive the Call Log.

			foreach (var role in new[]
			{
				CommunicationParticipatingPacketRole.Recipient_To,
				CommunicationParticipatingPacketRole.Recipient_CC,
				CommunicationParticipatingPacketRole.Recipient_BC,
			})
			{
				foreach (var item in Input.Recipients.WhereIsNotDefaultOrEmpty().WithIndex())
				{
					var Type = (ImmutableArray<string>?) Input.Type_1;
					var InternalPeople = (ImmutableArray<string>?) Input.Internal_People;
					var ExternalPeople = (ImmutableArray<string>?) Input.Name_External_People;
					var Email = (ImmutableArray<string>?) Input.Email_Address;
					var Company = (ImmutableArray<string>?) Input.Company;
					var Department = (ImmutableArray<string>?) Input.Department;

					switch (role)
					{
#pragma warning disable format
						case CommunicationParticipatingPacketRole.Recipient_To      : (Type, InternalPeople, ExternalPeople, Email, Company, Department) = (item.Value.People_Correspondence_Type, item.Value.Internal_People, item.Value.Name_External_People, item.Value.Email_Address, item.Value.Company, item.Value.Department); break;
						case CommunicationParticipatingPacketRole.Recipient_CC      : (Type, InternalPeople, ExternalPeople, Email, Company, Department) = (item.Value.CC_Type,                 item.Value.CC_Internal_People_,            item.Value.Name_External_People, item.Value.Email_Address, item.Value.Company, item.Value.Department); break;
						case CommunicationParticipatingPacketRole.Recipient_BC      : (Type, InternalPeople, ExternalPeople, Email, Company, Department) = (item.Value.BC_Type,                 item.Value.BC_Internal_People_,            item.Value.Name_External_People, item.Value.Email_Address, item.Value.Company, item.Value.Department); break;
						default: throw new InvalidOperationException(role.ToString());
#pragma warning restore format
					}

					// Supply the Call Log.

					{
						var Packet = new CommunicationParticipatingPacket(
							PacketId: PacketId,
							CommunicationPacketId: PacketId,
							Role: role,
							Text: Type,
							InternalPeople: InternalPeople,
							Email: Email,
							Company: Company);

						// For example, "Call_ParticipatingEmailAddress_Recipient_To_42-0" for the
						// first recipient.
						var ParticipatingEmailAddress = $"Call_ParticipatingEmailAddress_{role}_{Input.Id}-{item.Index}";

						yield return new PacketLog(
							PacketId: ParticipatingEmailAddress);

						yield return await Include_CommunicationParticipatingEmailAddress.ConvertAsync(ParticipatingEmailAddress, Packet);
					}
				}
			}

			// associated data.

			if (Input.Matters is { Length: > 0 })
			{
				// One packet, "Call_RelatedMatters_{Id}", emitted only when Matters has entries.
				var ParticipatingEmailAddress = $"Call_RelatedMatters_{Input.Id}";

				yield return new PacketLog(
					PacketId: ParticipatingEmailAddress);

				var data = new CommunicationRelatedMatterPacket(
					PacketId: ParticipatingEmailAddress,
					CommunicationPacketId: PacketId,
					MatterId: Input.Matters);

				yield return await Include_CommunicationRelatedMatter.ConvertAsync(ParticipatingEmailAddress, data);
			}

			// Unlike the Memo branch, Call Log records take their related document ids from
			// Document_Link.
			if (Input.Document_Link is { Length: > 0 })
			{
				var ParticipatingEmailAddress = $"Call_RelatedDocuments_{Input.Id}";

				yield return new PacketLog(
					PacketId: ParticipatingEmailAddress);

				var data = new CommunicationRelatedDocumentFilePacket(
					PacketId: ParticipatingEmailAddress,
					CommunicationPacketId: PacketId,
					DocumentFileId: Input.Document_Link);

				yield return await Include_CommunicationRelatedDocumentFile.ConvertAsync(ParticipatingEmailAddress, data);
			}

			// attachment

			foreach (var item in Input.Attachments.WhereIsNotDefaultOrEmpty().WithIndex())
			{
				var attachment = item.Value;

				// Same steps as for Memo attachments: log, download, and skip on failure, then
				// file, version and content.
				yield return new PacketLog(
					PacketId: attachment.Attachment_Id);

				// Get the attachment.

				TemporaryFile tempfile = null;

				try
				{
					tempfile = await ApiClient.Blob.DownloadAttachmentAsync(attachment.Attachment_Id);
				}
				catch (Exception exception)
				{
					await this.ErrorExceptionAsync(exception);
				}

				// It is not available.

				if (tempfile == null)
				{
					continue;
				}

				// Add the attachment to the document repository.

				var data = new DocumentFilePacket(
					PacketId: attachment.Attachment_Id,
					CommunicationPacketId: PacketId,
					FileType: DocumentFilePacketType.Electronic,
					FileDeleted: attachment.Deleted,
					FileToDelete: false,
					EntityOne_Id: Input.Contact_Id,
					EntityTwo_Id: null,
					EntityThree_Id: null,
					Name: attachment.Name,
					CheckedOut: false,
					CheckedOutBy: null);

				yield return await Include_DocumentFile.ConvertAsync(attachment.Attachment_Id, data);

				// File Versions

				{
					var ApprovedAt = attachment.Created;
					var ApprovedBy = attachment.Created_By;
					var Author = attachment.Created_By;

					var version = new DocumentFileVersionPacket(
						PacketId: attachment.Attachment_Id,
						DocumentFileId: attachment.Attachment_Id,
						ApprovedAt: ApprovedAt,
						ApprovedBy: ApprovedBy,
						Author: Author,
						RecordId: null);

					yield return await Include_DocumentFileVersion_Latest.ConvertAsync(attachment.Attachment_Id, version);
				}

				// Content

				{
					var content = new DocumentContentPacket(
						PacketId: attachment.Attachment_Id,
						Version: LibreOfficeVersionCode,
						Length: (int) tempfile.File.Length,
						CachePath: tempfile.File.FullName,
						Blob: null);

					yield return await Include_DocumentContent_CachePath.ConvertAsync(attachment.Attachment_Id, content);
				}
			}
		}
		else if (Input.Type == "Email")
		{
			// Email records are accepted but yield no packets.
			;
		}
		else
		{
			// Any other Type, including null, ends the iteration with NotSupportedException.
			throw new NotSupportedException(Input.Type);
		}
	}

	protected string GetFullName(string FirstName, string LastName, string Email)
	{
		var first = FirstName ?? "";
		var last = LastName ?? "";

		if (first.AsText().Equals(Email))
		{
			first = "";
		}
		if (last.AsText().Equals(Email))
		{
			last = "";
		}

		return (new[] { first, last })
			.WhereIsNotBlank()
			.JoinSpace();
	}

	/// <summary>
	/// Returns the cached query as the item sequence; the token is not used here.
	/// </summary>
	protected override IAsyncEnumerable<CommunicationJson> GetItemsAsync(CancellationToken Token)
	{
		return Cache;
	}
}
