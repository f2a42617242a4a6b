/*
 * Builds a PageSearchCachedRequest from an optional filter, passing along this operation's cached
 * endpoint, endpoint and table.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;

namespace CYNOVIA.Clio.Caching.Operations;

public class PageSearchCachedOperation<TKey, TJson, TStorage> : CachedOperation<TKey, TJson, TStorage>
where TJson : JsonBase<TKey, TJson>
where TStorage : StorageBase<TKey, TJson>, new()
{
    public PageSearchCachedOperation(CachedEndpoint<TKey, TJson, TStorage> CachedEndpoint, Endpoint<TKey, TJson> Endpoint, TableAccessor<TKey, TJson, TStorage> Table)
    : base(CachedEndpoint, Endpoint, Table)
    {
    }

    /// <summary>
    /// A null filter is passed as is, and omitting the argument gives the same result.
    /// </summary>
    public PageSearchCachedRequest<TKey, TJson, TStorage> AsPages(object? Filter = null) => new(Filter, CachedEndpoint, Endpoint, Table);
}
