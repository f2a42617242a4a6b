/*
 * Turns each page of the entity's event stream into one page of full entities. Record ids are
 * taken from each event page, the cached id search fetches those entities page by page, and the
 * results are collapsed back into a single page per event page.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Mapping;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Data;
using System.Linq;
using System.Threading;

namespace CYNOVIA.Clio.Caching.Operations;

public class EventStreamCachedRequest<TKey, TJson, TStorage> : CachedRequest<TKey, TJson, TStorage>,
    IAsyncEnumerable<PageListResponseJson<TJson>>
    where TJson : JsonBase<TKey, TJson>
    where TStorage : StorageBase<TKey, TJson>, new()
{
    public EventStreamCachedRequest(CachedEndpoint<TKey, TJson, TStorage> CachedEndpoint, Endpoint<TKey, TJson> Endpoint, TableAccessor<TKey, TJson, TStorage> Table) : base(CachedEndpoint, Endpoint, Table)
    { }

    public async IAsyncEnumerator<PageListResponseJson<TJson>> GetAsyncEnumerator(CancellationToken cancellationToken = default)
    {
        await foreach (var page in Endpoint
            .EventStream
            .Create<IdReferenceJson<TKey>>()
            .EnumeratePagesAsync(Token: cancellationToken))
        {
            // Events whose Record is null are dropped, and a null Data list counts as empty.
            var ids = page
                .Data
                .EmptyIfNull()
                .Where(x => x.Record is not null)
                .Select(x => x.Record.Id)
                .ToLinkedList();
            var lists = new LinkedList<PageListResponseJson<TJson>>();
            // With no ids the search is skipped, so lists stays empty and the else branch yields a
            // page whose Data is empty.
            if (ids.Count > 0)
            {
                await foreach (var list in CachedEndpoint.IdSearch.AsPages(ids))
                {
                    lists.Add(list);
                }
            }
            if (lists.Count == 1)
            {
                yield return lists.First();
            }
            else
            {
                // For example, if the id search returns pages of 2 and 1 entities, one page of 3
                // is yielded; Meta is null, so the search pages' paging details are not carried
                // over.
                var list = new PageListResponseJson<TJson>
                {
                    Data = lists.SelectMany(x => x.Data.EmptyIfNull(), (x, y) => y).ToImmutableArray(),
                    Error = null!,
                    Meta = null
                };
                yield return list;
            }
        }
    }
}
