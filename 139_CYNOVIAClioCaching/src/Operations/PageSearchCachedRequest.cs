/*
 * Streams paged search results for a filter and writes each page's items into the local table
 * before handing the page on. This keeps the cache in step with whatever the caller enumerates.
 */
using System.Collections.Immutable;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;

namespace CYNOVIA.Clio.Caching.Operations;

public class PageSearchCachedRequest<
    TKey,
    TJson,
    TStorage
> : CachedRequest<TKey, TJson, TStorage>, IAsyncEnumerable<PageListResponseJson<TJson>>
    where TJson : JsonBase<TKey, TJson>
    where TStorage : StorageBase<TKey, TJson>, new()
{
    protected object Filter { get; private set; }
    
    public PageSearchCachedRequest(
        object Filter,
        CachedEndpoint<TKey, TJson, TStorage> CachedEndpoint,
        Endpoint<TKey, TJson> Endpoint,
        TableAccessor<TKey, TJson, TStorage> Table
    ) : base(CachedEndpoint, Endpoint, Table)
    {
        this.Filter = Filter;
    }
    
    public async IAsyncEnumerator<PageListResponseJson<TJson>> GetAsyncEnumerator(
        CancellationToken cancellationToken = default
    )
    {
        await foreach (var page in
            Endpoint.PageSearch.ByFilter(Filter).EnumeratePagesAsync(true, cancellationToken))
        {
            // Pages without data are still yielded but write nothing to the table.
            if (page.Data is { } data)
            {
                // The upsert finishes before the page is yielded, so every page the caller sees is
                // already in the table. If the caller stops early, pages not yet fetched are never
                // stored.
                await Table.UpsertAsync(true, data);
            }

            yield return page;
        }
    }
}
