/*
 * Turns each evidence attachment row into document packets. It derives the attachment and evidence
 * ids, picks the parent the files hang under, then hands a file-system traversal the attachment's
 * path on disk and streams out whatever it produces. The parent id and type both default to
 * PacketIds.MatterOrProject. They become a matter only when the related-matter cache has an entry
 * for the attachment's parent.
 */
using System.Collections.Immutable;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Folder;
using UniversalMigrator.Extract.Prevail.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Prevail.Agents;

internal class EvidenceAttachmentAgent : Agent<Evidence_Attachment, Include_Any>
{
	public required Include_DocumentFolder Include_DocumentFolder { protected get; init; }
	public required Include_DocumentFile Include_DocumentFile { protected get; init; }
	public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { protected get; init; }
	public required Include_DocumentContent_RootPath Include_DocumentContent { protected get; init; }
	public required Include_CommunicationRelatedDocumentFile Include_CommunicationRelatedDocumentFile { protected get; init; }
	public required EvidenceRelatedMatterCache RelatedMatters { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Evidence_Attachment Input, QueryExtractorInputContext InputContext)
	{
		string Id_Attachment = GetEvidenceAttachmentId(Input.Id);
		string Id_Evidence = GetEvidenceId(Input.ParentId);

		// Id and type start as the same value, and the cache hit below replaces both together, so
		// they always stay paired.
		var ParentId = PacketIds.MatterOrProject;
		var ParentType = PacketIds.MatterOrProject;


		// --- RelatedMatters --
		if (RelatedMatters.ById.TryGetValue(Input.ParentId) is { } RelatedMatter)
		{
			// The source path below is built from ParentId, so an attachment with no cached matter
			// is looked up under the default parent's folder.
			ParentId = RelatedMatter.MatterId;
			ParentType = MigrationDbContextTables.MatterPacket;
		}

		// --- Document ---
		TraverseFileSystem DocumentExtractor = new()
		{
			SourcePath = Include_DocumentContent.JoinPath([HistoryFolder, ParentId, Input.FileName]),
			SourcePath_Note = null,
			IdPrefix = Id_Attachment,
			Status = PacketStatus.Valid,
			Include_DocumentFolder = Include_DocumentFolder,
			Include_DocumentFile = Include_DocumentFile,
			Include_DocumentFileVersion_Latest = Include_DocumentFileVersion_Latest,
			Include_DocumentFileNote = null,
			Include_DocumentFolderNote = null,
			Include_CommunicationRelatedDocumentFile = Include_CommunicationRelatedDocumentFile,
			CommunicationId = Id_Evidence,
			ParentId = ParentId,
			ParentType = ParentType,
			DocumentCategoryId = DocumentCategoryId_EvidenceAttachments,
			RelativePath = [DocumentCategoryId_EvidenceAttachments],
			IfRootIsFolderAppendPath = [],
			IfRootIsFolderAppendName = true,
		};

		// Traversal yields synchronously. The files it creates are linked to the evidence
		// communication through CommunicationId, and their ids are prefixed with the attachment
		// id.
		foreach (var Item in DocumentExtractor.Expand(InputContext.Token)) yield return Item;
	}
}
