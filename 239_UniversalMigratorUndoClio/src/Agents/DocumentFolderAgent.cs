/*
 * Removes a migrated document folder from Clio by id, but first queries the cached folder and
 * document lists and throws InvalidOperationException when either has a matching child, so the
 * uncached delete runs only after both checks come back empty.
 */
using CYNOVIA.Clio.Entities.Json;

namespace UniversalMigrator.Undo.Clio.Agents;

internal class DocumentFolderAgent : Agent<DocumentFolderPacket, long, Include_DocumentFolder>
{
    public required FolderSynchronizer FolderSync { protected get; init; }
    public required DocumentSynchronizer DocumentSync { protected get; init; }

    protected override async Task DeleteItemAsync(Frame<DocumentFolderPacket> Input,
        ConcurrentInjectorAgent9Context Context, CachedApiClient ApiClient, long Id)
    {
        // A child matches when its Parent_Id is this folder's id and its Deleted_At is set.
        var folderChildren = await ApiClient.Folders.Cache
            .WhereBaseAsync(it => it.Parent_Id == Id && it.Deleted_At != null).DefaultAwait();
        if (folderChildren.Any())
            throw new InvalidOperationException();

        var documentChildren = await ApiClient.Documents.Cache.WhereBaseAsync(it =>
            it.Parent_Id == Id && it.Deleted_At != null).DefaultAwait();
        if (documentChildren.Any())
            throw new InvalidOperationException();

        (await ApiClient.Folders.WithoutCaching.DeleteItem.WithId(Id).InvokeAsync().AsJsonOrExceptionAsync(true).DefaultAwait()).Ignore();
    }
}
