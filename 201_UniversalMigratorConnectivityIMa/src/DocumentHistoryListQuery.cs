/*
 * Lists the history entries of the document named by Id, using a concurrent page walker. Each page
 * is fetched from the history endpoint with the walker's page filter and the caller's Filter.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.IManageWork;

public record DocumentHistoryListQuery : ConcurrentLibraryQuery<DocumentHistoryEndpoint>, IQueryList<DocumentHistoryJson>
{
    public required string Id { get; init; }

    public required ArgRequest Filter { get; init; }

    public async IAsyncEnumerator<DocumentHistoryJson> GetAsyncEnumerator(CancellationToken cancellationToken = default)
    {
        await foreach (var x in Walk().AsItems(cancellationToken).WithCancellation(cancellationToken))
        {
            yield return x;
        }
    }

    QueryWalker<DocumentHistoryJson> Walk()
    {
        return new ConcurrentPageWalker<string, DocumentHistoryJson>
        {
            SearchNextPageWhen = SearchNextPageWhen.Any,
            Threads = Threads,
            PageSize = PageSize,
            GetPageAsync = async Request =>
            {
                // The walker's page request becomes the endpoint's paging arguments.
                var y = Request.ToPageFilter();
                var x = await Endpoint.GetPageAsync(CustomerId, Library, Id, y, Filter, Request.Token);

                // No More flag is set here, so continuing to later pages is left to the walker's
                // SearchNextPageWhen setting. A null response yields null Values.
                return new GetPageResponse<DocumentHistoryJson>
                {
                    Values = x?.Data,
                };
            }
        };
    }
}
