/*
 * Lists the document folders of one library page by page, fetching pages concurrently through a
 * page walker. GetAsyncEnumerator streams the items that Walk's walker yields. The walker calls
 * GetPageAsync for each page request, which turns it into offset paging combined with the caller's
 * Criteria.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.IManageWork;

public record DocumentFolderSearchQuery : ConcurrentLibraryListQuery<DocumentFolderEndpoint>, IQueryList<DocumentFolderJson>
{
    public ArgRequest Criteria { get; init; } = ArgRequests.Empty;

    public async IAsyncEnumerator<DocumentFolderJson> GetAsyncEnumerator(CancellationToken cancellationToken = default)
    {
        await foreach (var x in Walk().AsItems(cancellationToken).WithCancellation(cancellationToken))
        {
            yield return x;
        }
    }

    private async Task<GetPageResponse<DocumentFolderJson>> GetPageAsync(GetPageRequest<int> x)
    {
        var request = ArgRequests.Aggregate([
            ArgRequests.PageViaOffset,
            ArgRequests.Skip(x.Page * x.PageSize),
            ArgRequests.Take(x.PageSize),
            Criteria
        ]);

        var response = await Endpoint.GetPageAsync(CustomerId, Library, request, x.Token);

        return new GetSearchResponse<DocumentFolderJson>
        {
            Values = response?.Data,
            More = x.PageSize == (response?.Data?.Length ?? 0),
        };
    }

    QueryWalker<DocumentFolderJson> Walk()
    {
        return new ConcurrentPageWalker<string, DocumentFolderJson>
        {
            PageSize = PageSize,
            Threads = Threads,
            GetPageAsync = async Request => await GetPageAsync(Request)
        };
    }
}
