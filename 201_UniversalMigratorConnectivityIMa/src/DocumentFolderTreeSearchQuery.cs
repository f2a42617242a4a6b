/*
 * Finds document folders by running one library search for each batch of search terms, with
 * batches handed out concurrently by a search walker. Each batch is joined with spaces and placed
 * between Prefix and Suffix to form the search text. Every result of that search is read into a
 * single walker page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.IManageWork;

public record DocumentFolderTreeSearchQuery : ConcurrentLibraryListQuery<DocumentFolderEndpoint>, IQueryList<DocumentFolderJson>
{
    public required ConcurrentSearchEnumerable<string> Terms { protected get; init; }

    public required string Prefix { protected get; init; }

    public required string Suffix { protected get; init; }

    public async IAsyncEnumerator<DocumentFolderJson> GetAsyncEnumerator(CancellationToken cancellationToken = default)
    {
        await foreach (var x in Walk().AsItems(cancellationToken).WithCancellation(cancellationToken))
        {
            yield return x;
        }
    }

    QueryWalker<DocumentFolderJson> Walk()
    {
        return new ConcurrentSearchWalker<string, DocumentFolderJson, string>
        {
            Terms = Terms,
            PageSize = PageSize,
            Threads = Threads,
            GetPageAsync = async Request =>
            {
                var search = Prefix + Request.Page.Join(" ", 1) + Suffix;
                // The endpoint's search query is copied with this query's PageSize and drained
                // completely with ToListAsync, so one walker page holds all matches for the batch.
                var x = await (Endpoint.SearchQuery(CustomerId, Library, search) with {PageSize = PageSize}).ToListAsync();
                // MaxOffset is rounded down to a whole number of pages: a MaxOffset of 1000 with
                // page size 300 gives 900. More is set only when the results reach that cap.
                var y = ApiDefaults.MaxOffset / Request.PageSize * Request.PageSize;
                var z = x.Count >= y;

                return new GetSearchResponse<DocumentFolderJson>
                {
                    Values = ImmutableCollectionsMarshal.AsImmutableArray(x.ToArray()),
                    More = z,
                };
            },
        };
    }
}
