/*
 * Turns one legacy email record into communication packets: the email itself, a link to its
 * container, its sender, and one set of packets for each attached blob. Ids are derived from the
 * email's id, so every link, participant and attachment packet points back to the same
 * communication. The parent model and id come from the email's container and are reused both as
 * the related entity and as the parent of each attachment's file. Each packet is gated by its own
 * include setting and is yielded only when its frame returns a non-null result.
 */
using System.Threading.Channels;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.BelriNix.Legacy;
using UniversalMigrator.Storage;
using Document = UniversalMigrator.Extract.BelriNix.Legacy.Document;

namespace UniversalMigrator.Extract.BelriNix.Agents;

internal class EmailMAgent : Agent<Legacy.EmailM, Include_Any> {
	public required Include_Communication Include_Communication { protected get; init; }
	public required Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { protected get; init; }
	public required Include_CommunicationParticipatingContact Include_CommunicationParticipatingContact { protected get; init; }
	public required Include_CommunicationParticipatingUser Include_CommunicationParticipatingUser { protected get; init; }
	public required Include_CommunicationRelatedDocumentFile Include_CommunicationRelatedDocumentFile { protected get; init; }
	public required Include_DocumentFile Include_DocumentFile { protected get; init; }
	public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { protected get; init; }

	public required NoteCache Notes { protected get; init; }
	public required XLinkCache_ByItem XLinks { protected get; init; }
	public required DocumentSiteCache_BySiteId Sites { protected get; init; }
	public required BlobCache BlobCache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.EmailM Input, QueryExtractorInputContext InputContext) {
		string CommunicationId = GetEmailMId(Input.Id);
		(string? ParentModel, string? ParentId) = GetParent(Input.Container);

		// Attachments are resolved once through the link and blob caches and reused for every
		// attachment packet below.
		List<Blob> Attachments = Input.GetBlobs(XLinks, BlobCache);

		if (Include_Communication) {
			// The array holds at most one entry, the description note looked up by id, which
			// becomes null when the note is missing. After blank values are removed, the text is
			// either that note's description or the join of an empty sequence.
			string Description = new string?[] { Notes.ById.TryGetValue(Input.DescriptionNoteId, null)?.Description }.WhereIsNotBlank().JoinLine(1);
			if (new Frame<CommunicationPacket>() {
				Original = {
					Id = CommunicationId,
					Kind = CommunicationPacketKind.Email,
					Subject = Input.Subject,
					Body = {
						Text = Description,
					},
					Date = {
						From = Input.Date,
					},
					Created = {
						By = PolymorphicIds.FromUser(Input.Created_By_UserId),
					},
				},
			}.Create() is { } Record) yield return Record;
		}

		// The link uses the communication id as its own id, so each email has at most one
		// related-entity packet. Whether it is included depends on the container's parent id.
		if (Include_CommunicationRelatedMatter.Includes_Child(ParentId))
			if (new Frame<CommunicationRelatedEntityPacket>() {
				Original = {
					Id = CommunicationId,
					Communication = {
						Id = CommunicationId,
					},
					RelatedTo = PolymorphicIds.From(ParentModel, ParentId),
				}
			}.CreateIfValid() is { } CreationCommunicationRelatedMatter) yield return CreationCommunicationRelatedMatter;

		(CommunicationParticipatingPacketRole Role, string Model, string Id)[] CommunicationParticipatingRoleModelIds = [
			(CommunicationParticipatingPacketRole.From, MigrationDbContextTables.UserPacket, Input.From_UserId),
		];
		// There is one participant entry, the sender as a user. Its packet id combines the
		// communication id, the role and the model, so adding more roles or models later still
		// gives distinct ids. Either the contact or the user setting can admit it.
		foreach ((CommunicationParticipatingPacketRole Role, string Model, string Id) in CommunicationParticipatingRoleModelIds)
			if (Include_CommunicationParticipatingContact.Includes_Child(Model) || Include_CommunicationParticipatingUser.Includes_Child(Model))
				if (new Frame<CommunicationParticipatingEntityPacket>() {
					Original = {
						Id = Frame.AggregateId(CommunicationId, $"{Role}", Model),
						Communication = {
							Id = CommunicationId,
						},
						Participant = {
							Type = Model,
							Id = Id,
						},
					}
				}.CreateIfValid() is { } CreationCommunicationParticipatingRoleModelIds) yield return CreationCommunicationParticipatingRoleModelIds;

		foreach (Blob Attachment in Attachments) {
			// The attachment's file id combines the email id and the blob id, so the same blob
			// attached to two emails gives two separate files. The link packet, the file packet
			// and the version all share this id.
			string DocumentFileId = Frame.AggregateId(CommunicationId, Attachment.Id);

			if (Include_CommunicationRelatedDocumentFile)
				if (new Frame<CommunicationRelatedDocumentFilePacket>() {
					Original = {
						Id = DocumentFileId,
						Communication = {
							Id = CommunicationId,
							Kind = CommunicationRelatedDocumentFilePacketKind.Email,
						},
						DocumentFile = {
							Id = DocumentFileId,
							Kind = CommunicationRelatedDocumentFilePacketKind.Attachment,
						},
					}
				}.CreateIfValid() is { } PacketCommunicationRelatedDocumentFile) yield return PacketCommunicationRelatedDocumentFile;

			// The attachment file is stored in the email attachment folder but keeps the email's
			// container as its parent, not the email. Its name and extension are split from the
			// blob.
			if (Include_DocumentFile) {
				(string FileName, string FileType) = Attachment.GetNameExt();

				if (new Frame<DocumentFilePacket>() {
					Original = {
						Id = DocumentFileId,
						Folder = {
							RelativePath = FolderNames.EmailAttachmentFolder(),
						},
						File = {
							Name = FileName,
							Extension = FileType,
						},
						Parent = PolymorphicIds.From(ParentModel, ParentId),
						Created = {
							By = PolymorphicIds.FromUser(Attachment.Created_By),
							At = Attachment.Created_At,
						},
						Updated = {
							By = PolymorphicIds.FromUser(Attachment.Updated_By),
							At = Attachment.Updated_At
						},
					},
				}.Create() is { } PacketDocumentFile) yield return PacketDocumentFile;
			}

			// The version is built by the blob itself from the shared file id and the site cache.
			// A null result is skipped.
			if (Include_DocumentFileVersion_Latest)
				if (Attachment.ToVersion(DocumentFileId, Sites) is { } PacketDocumentFileVersion) yield return PacketDocumentFileVersion;
		}
	}
}
