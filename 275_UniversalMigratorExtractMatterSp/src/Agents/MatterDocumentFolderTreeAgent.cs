/*
 * Turns each matter folder-tree context from the injected cache into a document folder packet, but
 * only when the document-folder include switch is enabled. Each packet's id is built from the
 * matter id and folder id together. Its relative path joins the folder stack, and its parent is
 * the matter packet.
 */
#pragma warning disable CS1591
namespace UniversalMigrator.Extract.MatterSphere.Agents;

internal class MatterDocumentFolderTreeAgent
    : Agent<Legacy.MatterDocumentFolderTreeContext, Include_Any>
{
    public required Include_DocumentFolder Include_DocumentFolder { protected get; init; }
    public required Legacy.MatterDocumentFolderTreeContextCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        Legacy.MatterDocumentFolderTreeContext Input,
        QueryExtractorInputContext InputContext)
    {
        if (Include_DocumentFolder.IsEnabled())
        {
            // The parent is a polymorphic reference, so it carries the matter id and also names
            // the matter packet table.
            var documentFolder = new Frame<DocumentFolderPacket>
            {
                Original =
                {
                    Id = AgentExtensions.GetDocumentFolderId((Input.MatterId, Input.FolderId)),
                    Folder = { RelativePath = FolderNames.JoinFolderName(Input.FolderStack) },
                    Parent = PolymorphicIds.From(AgentExtensions.GetMatterId(Input.MatterId), MigrationDbContextTables.MatterPacket),
                }
            }.Create();

            yield return documentFolder;
        }
    }

    /// <summary>
    /// The injected cache is enumerated directly as the item source, so no query runs here.
    /// </summary>
    protected override IAsyncEnumerable<Legacy.MatterDocumentFolderTreeContext> GetItemsAsync(CancellationToken Token) =>
        Cache;
}
