/*
 * Lists the items inside one project folder, FolderId, of user UserId by building that folder's
 * items path and handing it to the shared paging request in FolderEndpointBase.
 */
using System.Collections.Immutable;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.Vimeo;

public class ChildFolderEndpoint : FolderEndpointBase
{
    public required long FolderId { get; init; }

    protected override Task<ImmutableArray<FolderItemJson>> GetPageInternalAsync(long Page, long Take, System.Threading.CancellationToken Token)
    {
        string Uri = ApiClient.AbsoluteUri($"/users/{UserId}/projects/{FolderId}/items");
        return GetPageInternalAsync(Uri, Page, Take, Token);
    }
}
