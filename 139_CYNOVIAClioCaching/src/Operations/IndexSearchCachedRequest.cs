/*
 * Streams search results as pages, reusing locally stored items whose ETag matches the one from a
 * bulk filter search and fetching the rest by id afterward. The bulk search runs first. Its items,
 * minus ignored ids, are looked up in the table chunk by chunk, and matches fill pages of up to
 * Api.PageSize.Max. Mismatched or missing ids are collected and handed to the cached id search
 * only after every cached page has been yielded.
 */
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using static CYNOVIA.Clio.Http.Configuration;
using CYNOVIA.Clio.Http.Operations;
using Z.EntityFramework.Extensions;

namespace CYNOVIA.Clio.Caching.Operations;

public class IndexSearchCachedRequest<TKey, TJson, TStorage> : CachedRequest<TKey, TJson, TStorage>, IAsyncEnumerable<PageListResponseJson<TJson>>
where TJson : JsonBase<TKey, TJson>
where TStorage : StorageBase<TKey, TJson>, new()
{
    protected object? Filter { get; private set; }

    protected ImmutableHashSet<TKey> IdsToIgnore { get; private set; }

    public IndexSearchCachedRequest(object? Filter, IEnumerable<TKey>? IdsToIgnore, CachedEndpoint<TKey, TJson, TStorage> CachedEndpoint, Endpoint<TKey, TJson> Endpoint, TableAccessor<TKey, TJson, TStorage> Table)
    : base(CachedEndpoint, Endpoint, Table)
    {
        this.Filter = Filter;
        this.IdsToIgnore = (IdsToIgnore.EmptyIfNull()).ToImmutableHashSet();
    }

    public async IAsyncEnumerator<PageListResponseJson<TJson>> GetAsyncEnumerator(CancellationToken cancellationToken = default(CancellationToken))
    {
        BulkListResponseJson<JsonBase<TKey, TJson>>? bulkResponse = await AwaitExtensions.DefaultAwait(Endpoint.BulkSearch
        .ByFilter<JsonBase<TKey, TJson>>(Filter)
        .AsJsonAsync<BulkListResponseJson<JsonBase<TKey, TJson>>>(cancellationToken));

        LinkedList<TKey> notFoundIds = new();
        List<TJson> data = new();

        // Flattens every bulk response's items, drops ignored ids and groups the rest by
        // Database.ChunkSize, so 2500 items with a chunk size of 1000 mean three table queries.
        foreach (var chunkedItems in (bulkResponse?.Data).EmptyIfNull()
        .SelectMany(x => (x?.Data).EmptyIfNull(), (x, y) => new { BulkResponseItem = x, JsonItem = y })
        .Where(x => !IdsToIgnore.Contains(x.JsonItem.Id)).Select(x => x.JsonItem)
        .Chunk(Database.ChunkSize))
        {
            var orm = await AwaitExtensions.DefaultAwait(Table.WhereJsonAsync(CachableQueries.Items<TKey, TStorage>(chunkedItems.Select(x => x.Id).ToHashSet())));

            foreach (var item in chunkedItems)
            {
                // A stored copy is reused only when its ETag equals the server's; a stale or
                // absent copy sends the id to the id search below.
                if (orm.TryGetValue(item.Id, out TJson? cachedItem) && cachedItem.ETag == item.ETag)
                {
                    data.Add(cachedItem);

                    if (data.Count == Api.PageSize.Max)
                    {
                        yield return new() { Data = data.ToImmutableArray(), Error = null!, Meta = null };
                        data = new();
                    }
                }
                else
                {
                    notFoundIds.AddLast(item.Id);
                }
            }
        }

        // Emits the last partial page; skipped when empty so no empty page is yielded.
        if (data.Count > 0)
        {
            yield return new() { Data = data.ToImmutableArray(), Error = null!, Meta = null };
        }

        // Ids not served from the table go through the cached endpoint's id search, and its pages
        // are passed through unchanged after all cached pages.
        await foreach (var item in AwaitExtensions.DefaultAwait(CachedEndpoint.IdSearch.AsPages(notFoundIds).WithGracefulCancellation(cancellationToken)))
        {
            yield return item;
        }
    }
}
