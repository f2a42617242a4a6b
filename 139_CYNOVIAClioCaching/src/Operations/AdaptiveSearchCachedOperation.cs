using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Mapping;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;

namespace CYNOVIA.Clio.Caching.Operations;

/// <summary>
/// Entry point for adaptive searches over the latest instances of an entity, served through the
/// cached endpoint.
/// </summary>
public class AdaptiveSearchCachedOperation<TKey, TJson, TStorage> : CachedOperation<TKey, TJson, TStorage>
    where TJson : JsonBase<TKey, TJson>
    where TStorage : StorageBase<TKey, TJson>, new()
{
    public AdaptiveSearchCachedOperation(
        CachedEndpoint<TKey, TJson, TStorage> CachedEndpoint,
        Endpoint<TKey, TJson> Endpoint,
        TableAccessor<TKey, TJson, TStorage> Table)
            : base(CachedEndpoint, Endpoint, Table)
    { }

    /// <summary>
    /// Searches across latest instances of the entity.
    /// </summary>
    /// <param name="Filter">Filter search results using Argot (Clio's query language).</param>
    /// <param name="Adapt">The adaptive search mode.</param>
    public AdaptiveSearchCachedRequest<TKey, TJson, TStorage> AsPages(
        object? Filter = default,
        AdaptiveSearchMode? Adapt = default
    ) =>
        new AdaptiveSearchCachedRequest<TKey, TJson, TStorage>(Filter, Adapt, this.CachedEndpoint, Endpoint, Table);
}
