/*
 * Turns each legacy history attachment into migration output by finding its file under the history
 * folder of the document content root and expanding it through TraverseFileSystem. The attachment
 * is tied to its communication, and it is re-parented to a matter when the related-matter cache
 * knows its parent id. The Include settings given to the agent are passed straight through to the
 * traversal, so they decide which folder, file, version and communication-link items come out.
 */
namespace UniversalMigrator.Extract.Prevail.Agents;

using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Prevail.Legacy;
using UniversalMigrator.Extract.Folder;
using UniversalMigrator.Storage;
using Framework;
using System.Runtime.CompilerServices;

class HistoryAttachmentAgent
        : Agent<History_Attachment, Include_Any>
{
    /// <summary>
    /// Required init-only settings and cache are set when the agent is built and are read only
    /// inside ConvertItemAsync.
    /// </summary>
    public required Include_DocumentFolder Include_DocumentFolder { init; protected get; }
    public required Include_DocumentFile Include_DocumentFile { init; protected get; }
    public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { init; protected get; }
    public required Include_DocumentContent_RootPath Include_DocumentContent { init; protected get; }
    public required Include_CommunicationRelatedDocumentFile Include_CommunicationRelatedDocumentFile { init; protected get; }

    public required HistoryRelatedMatterCache RelatedMatters { init; protected get; }

    // -------------------------------------------------------------------------

    protected override async IAsyncEnumerable<object> ConvertItemAsync(History_Attachment Input, QueryExtractorInputContext InputContext)
    {
        var AttachmentId = GetHistoryAttachmentId(Input.Id);
        var CommunicationId = GetHistoryId(Input.ParentId);

        // The parent defaults to the communication. A cache hit on the parent id swaps both the id
        // and the table type to the matter, and the swapped id is also the folder name used in
        // SourcePath below.
        var ParentId = Input.ParentId;
        var ParentType = MigrationDbContextTables.CommunicationPacket;
        if(RelatedMatters.ById.TryGetValue(Input.ParentId) is { } MatterResult)
        {
            ParentId = MatterResult.MatterId;
            ParentType = MigrationDbContextTables.MatterPacket;
        }

        // Both note settings and the note path are null, so attachments produce no notes. Files
        // are filed under the history attachments category, which is also the single element of
        // the relative path.
        var TraverseFileSystem = new TraverseFileSystem
        {
            SourcePath = Include_DocumentContent
                            .JoinPath([HistoryFolder, ParentId, Input.FileName!]),
            SourcePath_Note = null,
            IdPrefix = AttachmentId,
            Status = PacketStatus.New,
            Include_DocumentFolder = Include_DocumentFolder,
            Include_DocumentFile = Include_DocumentFile,
            Include_DocumentFileVersion_Latest = Include_DocumentFileVersion_Latest,
            Include_DocumentFileNote = null,
            Include_DocumentFolderNote = null,
            Include_CommunicationRelatedDocumentFile = Include_CommunicationRelatedDocumentFile,
            CommunicationId = CommunicationId,
            ParentId = ParentId,
            ParentType = ParentType,
            DocumentCategoryId = DocumentCategoryId_HistoryAttachments,
            RelativePath = [DocumentCategoryId_HistoryAttachments],
            IfRootIsFolderAppendPath = [],
            IfRootIsFolderAppendName = true,
        };

        // Expansion is synchronous. The extraction's cancellation token is passed to it, and each
        // produced item is forwarded unchanged.
        foreach (var Output in TraverseFileSystem.Expand(InputContext.Token))
        {
            yield return Output;
        }
    }
}
