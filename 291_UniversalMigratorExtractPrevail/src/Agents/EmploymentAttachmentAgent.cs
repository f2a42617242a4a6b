/*
 * Turns each employment attachment record into migrated document items by walking its stored file.
 * It maps the record's ids, picks the document's parent (a related matter if one exists, else the
 * employment attachments category), and builds a TraverseFileSystem over the history folder, that
 * parent and the file name. Every item the traversal expands to is passed on unchanged.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Folder;
using UniversalMigrator.Extract.Prevail.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Prevail.Agents;

internal class EmploymentAttachmentAgent : Agent<Employment_Attachment, Include_Any>
{
    public required Include_DocumentFolder     Include_DocumentFolder { protected get; init; }
    public required Include_DocumentFile       Include_DocumentFile { protected get; init; }
    public required Include_DocumentFileVersion_Latest
                                               Include_DocumentFileVersion_Latest { protected get; init; }
    public required Include_DocumentContent_RootPath
                                               Include_DocumentContent { protected get; init; }
    public required Include_CommunicationRelatedDocumentFile
                                               Include_CommunicationRelatedDocumentFile { protected get; init; }
    
    public required EmploymentRelatedMatterCache RelatedMatters { protected get; init; }

    protected override async IAsyncEnumerable<object?> ConvertItemAsync(Employment_Attachment Input, QueryExtractorInputContext InputContext)
    {
        var Id       = GetEmploymentAttachmentId(Input.Id);
        var Parent   = GetEmploymentId(Input.ParentId);
        var parentId = DocumentCategoryId_EmploymentAttachments;
        var parentTable = DocumentCategoryId_EmploymentAttachments;

        // The cache is keyed by the raw parent id. When a matter is found, both the parent and its
        // table switch to the matter. Because parentId is also the middle path segment, the file
        // is then read from the matter's folder rather than the category's.
        var matter = RelatedMatters.ById.TryGetValue(Input.ParentId);
        if (matter is not null)
        {
            parentId = matter.MatterId;
            parentTable = MigrationDbContextTables.MatterPacket;
        }
        
        // Both note paths and note includes are null, so no notes are produced. CommunicationId
        // takes the mapped employment id, while ParentId and ParentType follow the choice made
        // above.
        var Folder = new TraverseFileSystem
        {
            SourcePath = Include_DocumentContent.JoinPath([
                HistoryFolder, 
                parentId,
                Input.FileName
            ]),
            SourcePath_Note = null,

            IdPrefix = Id,
            Status = PacketStatus.Active,
            Include_DocumentFolder = Include_DocumentFolder,
            Include_DocumentFile = Include_DocumentFile,
            Include_DocumentFileVersion_Latest = Include_DocumentFileVersion_Latest,
            Include_DocumentFileNote = null,
            Include_DocumentFolderNote = null,
            Include_CommunicationRelatedDocumentFile = Include_CommunicationRelatedDocumentFile,

            CommunicationId = Parent,
            ParentId = parentId,
            ParentType = parentTable,
            DocumentCategoryId = DocumentCategoryId_EmploymentAttachments,

            RelativePath = [DocumentCategoryId_EmploymentAttachments],
            IfRootIsFolderAppendPath = [],
            IfRootIsFolderAppendName = true
        };

        // The input context's cancellation token is handed to the traversal.
        foreach (var item in Folder.Expand(InputContext.Token))
        {
            yield return item;
        }
    }
}
