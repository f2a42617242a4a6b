/*
 * Serves ID lookups as an async stream of pages while keeping the local table in step with the
 * endpoint. IDs are split into batches, each batch is fetched, returned records are upserted, and
 * batch IDs the endpoint did not return are deleted from the table. Batches run through the
 * configured concurrency method, and each batch's pages are buffered before being yielded.
 */
using CYNOVIA.Clio.Http.Operations;
using Nito.AsyncEx;

namespace CYNOVIA.Clio.Caching.Operations;

/// <summary>
/// Cached object for an ID search request
/// </summary>
public class IdSearchCachedRequest<TKey, TJson, TStorage>(IEnumerable<TKey> Ids, CachedEndpoint<TKey, TJson, TStorage> CachedEndpoint, Endpoint<TKey, TJson> Endpoint, TableAccessor<TKey, TJson, TStorage> Table) : CachedRequest<TKey, TJson, TStorage>(CachedEndpoint, Endpoint, Table), IAsyncEnumerable<PageListResponseJson<TJson>> where TJson : JsonBase<TKey, TJson> where TStorage : StorageBase<TKey, TJson>, new()
{
    /// <summary>
    /// Null input becomes an empty list, so enumeration then yields nothing.
    /// </summary>
    protected ImmutableList<TKey> Ids { get; private set; } = Ids.EmptyIfNull().ToImmutableList();

    /// <summary>
    /// Returns every page of one batch, including pages without data, after syncing the table for
    /// that batch.
    /// </summary>
    private async Task<LinkedList<PageListResponseJson<TJson>>> ConvertAsync(TKey[] Batch, CancellationToken Token)
    {
        var Found = new LinkedList<TKey>();
        var Response = new LinkedList<PageListResponseJson<TJson>>();

        await foreach (PageListResponseJson<TJson> Items in Endpoint.IdSearch.ByIds(Batch).EnumeratePagesAsync().WithGracefulCancellation(Token).ConfigureAwait(false))
        {
            if (Items.Data is ImmutableArray<TJson> Data)
            {
                //Upsert page into database to ensure the IDs are marked as updated
                await Table.UpsertAsync(true, Data).ConfigureAwait(false);

                // Records returned IDs; any batch ID absent here counts as missing below.
                Found.Add(Data.Select(x => x.Id));
            }

            Response.AddLast(Items);
        }

        if (!Token.IsCancellationRequested)
        {
            // For batch [1,2,3] where only 1 and 3 come back, ID 2 is deleted. This is skipped on
            // cancellation, because a cut-short fetch would make unfetched IDs look missing.
            await Table.DeleteAsync(Batch.Where(x => !Found.Contains(x)).ToLinkedList()).ConfigureAwait(false);
        }
        return Response;
    }

    /// <inheritdoc/>
    public async IAsyncEnumerator<PageListResponseJson<TJson>> GetAsyncEnumerator(CancellationToken cancellationToken = default)
    {
        // Batches are at most PageSize.Max long, so 250 IDs with a maximum of 100 give batches of
        // 100, 100 and 50.
        await foreach (LinkedList<PageListResponseJson<TJson>> List in Ids.Chunk(Http.Configuration.Api.PageSize.Max).ToAsyncEnumerable().WithGracefulCancellation(cancellationToken).ConvertAsync(x => ConvertAsync(x, cancellationToken), Http.Configuration.IdSearch.ConcurrencyMethod).ConfigureAwait(false))
        {
            foreach (PageListResponseJson<TJson> Item in List)
            {
                yield return Item;
            }
        }
    }
}
