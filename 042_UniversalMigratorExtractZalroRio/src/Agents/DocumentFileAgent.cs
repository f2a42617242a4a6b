/*
 * Maps one legacy document row to a set of packets: the document file, its stored file as a
 * version, two note slots and its status as a custom field value. For e-mail category documents
 * only, it also yields a communication with links to its matter and document and its participating
 * users and addresses. Each packet kind is gated by its own include setting, so any subset can be
 * produced. The document id is the shared key: the file, version and communication all take it as
 * their id, and the notes, status value and participants derive theirs from it.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

using UniversalMigrator.Extract.ZalroRio.Legacy;

namespace UniversalMigrator.Extract.ZalroRio.Agents;

class DocumentFileAgent : Agent<DocumentFile, Include_Any>
{
	/// <summary>
	/// One include setting per produced packet kind; each is checked on its own before that packet
	/// is yielded.
	/// </summary>
	public required Include_Communication Include_Communication { protected get; init; }
	public required Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { protected get; init; }
	public required Include_CommunicationRelatedDocumentFile Include_CommunicationRelatedDocumentFile { protected get; init; }
	public required Include_CommunicationParticipatingUser Include_CommunicationParticipatingUser { protected get; init; }
	public required Include_CommunicationParticipatingEmailAddress Include_CommunicationParticipatingEmailAddress { protected get; init; }
	public required Include_DocumentFile Include_DocumentFile { protected get; init; }
	public required Include_DocumentFileVersion Include_DocumentFileVersion { protected get; init; }
	public required Include_DocumentFileNote Include_DocumentFileNote { protected get; init; }
	public required Include_DocumentFileCustomFieldValue Include_DocumentFileCustomFieldValue { protected get; init; }
	/// <summary>
	/// Lookups by id for the category (to detect e-mail), the folder path and the status name.
	/// </summary>
	public required DocumentFileCategoryCache DocumentFileCategoryCache { protected get; init; }
	public required DocumentFolderCache Folders { protected get; init; }
	public required DocumentStatusCache DocumentStatusCache { protected get; init; }

	/// <summary>
	/// A document of the e-mail category is also a communication, linked to its matter and to the
	/// document, with its senders and recipients. Notes, versions and custom field values hang off
	/// the document under its document number, which the document notes name as their parent.
	/// </summary>
	protected override async IAsyncEnumerable<object> ConvertItemAsync(DocumentFile Input, QueryExtractorInputContext InputContext)
	{
		var DocumentFileId = $"{Input.DocumentId}";
		var DocumentFileType = MigrationDbContextTables.DocumentFilePacket;
		// The matter is the document's parent and, for e-mails, the communication's related
		// entity.
		var Matter = PolymorphicIds.From($"{Input.MatterId}", MigrationDbContextTables.MatterPacket);
		var Date = Input.Date.WithTimeZone(TargetTimeZone.Value);

		// A document without a category id, or whose category is not in the cache, counts as not
		// an e-mail.
		var Category = Input.DocumentCategoryId is { } CategoryId ? DocumentFileCategoryCache.ById.TryGetValue(CategoryId) : null;
		var IsEmail = Category?.IsEmail == true;
		// All e-mail categories map to one aggregated category id, while other categories keep
		// their own id as text.
		var CategoryPacketId = IsEmail ? Frame.AggregateId(CategoryPacketNames.Email, DocumentCategoryEmails) : $"{Input.DocumentCategoryId}";

		// The packet id comes from DocumentId while ReferenceCode keeps the row's Id. The name
		// prefers the subject and falls back to the file name. The extension loses its dot, so a
		// path ending in report.pdf gives pdf, and a null path gives an empty extension.
		// Created.By falls back to the author when no creator is set.
		if (Include_DocumentFile.IsEnabled())
			yield return new Frame<DocumentFilePacket>
			{
				Original =
				{
					Id = DocumentFileId,
					ReferenceCode = $"{Input.Id}",
					DisplayOrder = Input.DisplayOrder,
					File =
					{
						Name = new[] { Input.Subject, Path.GetFileNameWithoutExtension(Input.FilePath) }.WhereIsNotBlank().Coalesce(),
						Extension = Path.GetExtension(Input.FilePath ?? "").TrimStart('.'),
					},
					Folder = { RelativePath = GetDocumentFolderPath(Input.FolderId, Folders) },
					DocumentCategory = { Id = CategoryPacketId },
					Parent = Matter,
					Date = Date,
					Created =
					{
						At = Input.Created_At.WithTimeZone(TargetTimeZone.Value),
						By = PolymorphicIds.FromUser($"{Input.Created_ById ?? Input.UserId_Author}"),
					},
					Updated =
					{
						At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value),
						By = PolymorphicIds.FromUser($"{Input.Updated_ById}"),
					},
				},
			}.Create();

		// The stored file is the document's one version.
		if (Include_DocumentFileVersion.IsEnabled() && Input.FilePath.IsNotBlank())
			yield return new Frame<DocumentFileVersionPacket>
			{
				Original =
				{
					Id = DocumentFileId,
					DocumentFile = { Id = DocumentFileId },
					Content = { FromPath = Input.FilePath! },
					Date = Date,
					Created = { At = Input.Created_At.WithTimeZone(TargetTimeZone.Value) },
				},
			}.Create();

		// Both note slots are offered, keyed 1 and 2 so their ids differ; a frame is built for
		// each slot whether or not that note has text, and CreateIfValid is left to decide.
		if (Include_DocumentFileNote.IsEnabled())
			foreach (var (Key, Note) in new[] { ("1", Input.Note_1), ("2", Input.Note_2) })
				yield return new Frame<NotePacket>
				{
					Original =
					{
						Id = Frame.AggregateId(DocumentFileId, ObfuscatedText.NoteIdSuffix(), Key),
						Description = TextMember.FromText(Note),
						Parent = PolymorphicIds.From(DocumentFileId, DocumentFileType),
					},
				}.CreateIfValid();

		// The status is a custom field of the document, named in the chosen language.
		if (Include_DocumentFileCustomFieldValue.IsEnabled() && Input.CustomDocument_Status_Id is { } StatusId && DocumentStatusCache.ById.TryGetValue(StatusId) is { } Status)
			yield return new Frame<CustomFieldValuePacket>
			{
				Original =
				{
					Id = Frame.AggregateId(DocumentFileId, CustomDocument_Status),
					Value = GetLanguageValue(Status.Subjects),
					Parent = PolymorphicIds.From(DocumentFileId, DocumentFileType),
					CustomFieldDefinition = { Id = Frame.AggregateId(DocumentFileType, CustomDocument_Status) },
				},
			}.CreateIfValid();

		// Everything below concerns e-mail documents only.
		if (!IsEmail)
			yield break;

		// The communication reuses the document id, which lets the document link and the
		// participant ids be built from one key.
		var CommunicationId = DocumentFileId;
		var CommunicationType = MigrationDbContextTables.CommunicationPacket;

		// The subject prefers the document subject over the header, and the date range starts and
		// ends at the document date.
		if (Include_Communication.IsEnabled())
			yield return new Frame<CommunicationPacket>
			{
				Original =
				{
					Id = CommunicationId,
					Kind = CommunicationPacketKind.Email,
					Subject = new[] { Input.Subject, Input.Header }.WhereIsNotBlank().Coalesce(),
					Body = TextMember.FromText(Input.Body),
					Date = { From = Date, Till = Date },
					Created = { At = Input.Created_At.WithTimeZone(TargetTimeZone.Value) },
				},
			}.Create();

		if (Include_CommunicationRelatedMatter.IsEnabled())
			yield return new Frame<CommunicationRelatedEntityPacket>
			{
				Original =
				{
					Id = CommunicationId,
					Communication = { Id = CommunicationId },
					RelatedTo = Matter,
				},
			}.CreateIfValid();

		// Links the communication back to the document file that carries it.
		if (Include_CommunicationRelatedDocumentFile.IsEnabled())
			yield return new Frame<CommunicationRelatedDocumentFilePacket>
			{
				Original =
				{
					Id = CommunicationId,
					Communication = { Id = CommunicationId },
					DocumentFile = { Id = DocumentFileId },
				},
			}.CreateIfValid();

		// The users who sent it, each once.
		if (Include_CommunicationParticipatingUser.IsEnabled())
			foreach (var UserId in new[] { Input.UserId_Sender_1, Input.UserId_Sender_2 }.WhereIsNotNull().Distinct())
				yield return new Frame<CommunicationParticipatingEntityPacket>
				{
					Original =
					{
						Id = Frame.AggregateId(CommunicationId, MigrationDbContextTables.UserPacket, $"{UserId}"),
						Communication = { Id = CommunicationId },
						Role = CommunicationParticipatingPacketRole.From,
						Participant =
						{
							Type = MigrationDbContextTables.UserPacket,
							Id = $"{UserId}",
						},
					},
				}.CreateIfValid();

		// The sender's address, and each recipient once.
		if (Include_CommunicationParticipatingEmailAddress.IsEnabled())
			foreach (var (Role, Email) in new[] { (CommunicationParticipatingPacketRole.From, Input.EmailAddress_Sender ?? Input.From) }
				.Concat(Input.Receiptients.Append(Input.EmailAddress_Recipient).WhereIsNotBlank().Distinct(StringComparer.InvariantCultureIgnoreCase).Select(x => (CommunicationParticipatingPacketRole.To, x))))
				yield return new Frame<CommunicationParticipatingEmailAddressPacket>
				{
					Original =
					{
						Id = Frame.AggregateId(CommunicationId, $"{Role}", Email ?? ""),
						Communication = { Id = CommunicationId },
						Role = Role,
						Participant = { Email = Email ?? "" },
					},
				}.CreateIfValid();
	}
}
