using CYNOVIA.Clio.Http.Operations;

namespace CYNOVIA.Clio.Caching.Operations;

/// <summary>
/// Class built for working with an index search
/// </summary>
public class IndexSearchCachedOperation<TKey, TJson, TStorage>(CachedEndpoint<TKey, TJson, TStorage> CachedEndpoint, Endpoint<TKey, TJson> Endpoint, TableAccessor<TKey, TJson, TStorage> Table) : CachedOperation<TKey, TJson, TStorage>(CachedEndpoint, Endpoint, Table) where TJson : JsonBase<TKey, TJson> where TStorage : StorageBase<TKey, TJson>, new()
{
    /// <summary>
    /// Generates a cached request from the provided components
    /// </summary>
    /// <param name="Filter">Optional request filter which will decrease the dataset being returned</param>
    /// <param name="IdsToIgnore">IDs to exclude from being returned</param>
    public IndexSearchCachedRequest<TKey, TJson, TStorage> AsPages(object? Filter = default, IEnumerable<TKey>? IdsToIgnore = default) => new(Filter, IdsToIgnore, CachedEndpoint, Endpoint, Table);
}
