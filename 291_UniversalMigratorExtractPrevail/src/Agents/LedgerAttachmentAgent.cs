/*
 * Turns each ledger attachment record into migration objects by finding its file on disk and
 * expanding it through a file-system traversal. The agent first works out a folder segment, parent
 * id and communication id, taking them from the related-matter cache when the attachment's parent
 * is found there. It then passes these values and its injected include helpers to
 * TraverseFileSystem and streams back what Expand produces.
 */
using global::UniversalMigrator.Agents;
using global::UniversalMigrator.Extract.Folder;
using global::UniversalMigrator.Extract.Prevail.Legacy;
using global::UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Prevail.Agents;

class LedgerAttachmentAgent : Agent<Ledger_Attachment, Include_Any>
{
	public required Include_DocumentFolder Include_DocumentFolder { protected get; init; }

	public required Include_DocumentFile Include_DocumentFile { protected get; init; }

	public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { protected get; init; }

	public required Include_CommunicationRelatedDocumentFile Include_CommunicationRelatedDocumentFile { protected get; init; }

	public required Include_DocumentContent_RootPath Include_DocumentContent { protected get; init; }

	/// <summary>
	/// Looked up by the attachment's ParentId; on a miss the defaults set above stay in place.
	/// </summary>
	public required LedgerRelatedMatterCache RelatedMatters { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Ledger_Attachment Input, QueryExtractorInputContext InputContext)
	{
		// Becomes the traversal's IdPrefix, scoping generated ids to this source system and
		// attachment.
		var ParentId = Frame.AggregateId(SourceSystemId, Input.Id);

		var ParentType = MigrationDbContextTables.MatterPacket;

		var ParentUserId = StaffUser.Id_TwoCharacterInitials;

		// The fallback communication id is built from the attachment id alone.
		var CommunicationId = GetLedgerId(Frame.AggregateId(Input.Id));

		// On a cache hit, the matter id becomes both the folder segment and ParentId, and the
		// communication id combines the related entry, matter, invoice and user ids.
		if (RelatedMatters.ById.TryGetValue(Input.ParentId) is { } _Ledger_Related_Matter)
		{
			ParentUserId = Frame.AggregateId(_Ledger_Related_Matter.MatterId);

			CommunicationId = GetLedgerId(Frame.AggregateId(_Ledger_Related_Matter.Id, _Ledger_Related_Matter.MatterId, _Ledger_Related_Matter.InvoiceId, _Ledger_Related_Matter.UserId));

			ParentType = MigrationDbContextTables.MatterPacket;
		}

		// The file is looked for at HistoryFolder, then ParentUserId, then FileName, all under the
		// content root; the note path and note includes are left null.
		var traverse = new TraverseFileSystem
		{
			SourcePath = Include_DocumentContent.JoinPath([HistoryFolder, ParentUserId, Input.FileName]),

			SourcePath_Note = null,

			IdPrefix = ParentId,

			Status = PacketStatus.Imported,

			Include_DocumentFolder = Include_DocumentFolder,

			Include_DocumentFile = Include_DocumentFile,

			Include_DocumentFileVersion_Latest = Include_DocumentFileVersion_Latest,

			Include_DocumentFileNote = null,

			Include_DocumentFolderNote = null,

			Include_CommunicationRelatedDocumentFile = Include_CommunicationRelatedDocumentFile,

			CommunicationId = CommunicationId,

			ParentId = ParentUserId,

			ParentType = ParentType,

			DocumentCategoryId = DocumentCategoryId_LedgerAttachments,

			RelativePath = [DocumentCategoryId_LedgerAttachments],

			IfRootIsFolderAppendPath = [],

			IfRootIsFolderAppendName = true
		};

		// Objects are yielded as Expand produces them, with the context's token passed through.
		foreach (var _Object in traverse.Expand(InputContext.Token))
			yield return _Object;
	}
}
