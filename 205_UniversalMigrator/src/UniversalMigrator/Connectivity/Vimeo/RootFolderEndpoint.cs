/*
 * Lists the top-level projects of user UserId by passing that user's projects path to the shared
 * paging request in FolderEndpointBase.
 */
using System.Collections.Immutable;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.Vimeo;

public class RootFolderEndpoint : FolderEndpointBase
{
    protected override Task<ImmutableArray<FolderItemJson>> GetPageInternalAsync(long Page,  long Take, CancellationToken Token)
    {
        string Uri = ApiClient.AbsoluteUri($"/users/{UserId}/projects");
        return GetPageInternalAsync(Uri, Page, Take, Token);
    }
}
