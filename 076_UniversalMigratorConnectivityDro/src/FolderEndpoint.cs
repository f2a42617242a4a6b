/*
 * Lists folder entries. The first page posts a ListFolderRequest to the list path, and every
 * CursorRequest goes to the continue path.
 */
namespace UniversalMigrator.Connectivity.DropBox;

public class FolderEndpoint : CursorEndpointBase<FileSystemEntryJson>
{
    protected override RequestBase GetDefaultRequest() => new ListFolderRequest();

    protected override async Task<CursorResponseJson<FileSystemEntryJson>> ListInternalAsync(RequestBase Input, CancellationToken Token)
    {
        var fragment = Fragments.Files_ListFolder;
        // Any CursorRequest, even one built by a caller, goes to the continue path.
        if (Input is CursorRequest)
            fragment = Fragments.Files_ListFolderContinue;
        var uri = ShardUri(fragment);
        return await ApiClient.PostAsync<FileSystemEntryCursorResponseJson>(Sender: ApiClient.DefaultSender, Uri: uri, Input, Token: Token).DefaultAwait();
    }
}
