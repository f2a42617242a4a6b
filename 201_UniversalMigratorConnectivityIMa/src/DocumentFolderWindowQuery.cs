/*
 * Lists the document folders of one library with a concurrent page walker, like an offset listing,
 * but hands the building of each page to WindowQuery.GetAsync.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.IManageWork;

public record DocumentFolderWindowQuery : ConcurrentLibraryListQuery<DocumentFolderEndpoint>, IQueryList<DocumentFolderJson>
{
    public ArgRequest Criteria { get; init; } = ArgRequests.Empty;

    public async IAsyncEnumerator<DocumentFolderJson> GetAsyncEnumerator(CancellationToken cancellationToken = default)
    {
        await foreach (var x in Walk().AsItems(cancellationToken).WithCancellation(cancellationToken))
        {
            yield return x;
        }
    }

    QueryWalker<DocumentFolderJson> Walk()
    {
        return new ConcurrentPageWalker<string, DocumentFolderJson>
        {
            PageSize = PageSize,
            Threads = Threads,
            GetPageAsync = async Request => await WindowQuery.GetAsync(Request, Criteria, async (criteria, token) => await Endpoint.GetPageAsync(CustomerId, Library, criteria, token)),
        };
    }
}
