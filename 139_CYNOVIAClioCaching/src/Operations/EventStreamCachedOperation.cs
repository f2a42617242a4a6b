/*
 * Entry point for event-stream paging: AsPages only builds an EventStreamCachedRequest that shares
 * this operation's cached endpoint, concrete endpoint and table, and no request is sent until that
 * object is enumerated asynchronously.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Mapping;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;

namespace CYNOVIA.Clio.Caching.Operations;

public class EventStreamCachedOperation<TKey, TJson, TStorage> : CachedOperation<TKey, TJson, TStorage>
    where TJson : JsonBase<TKey, TJson>
    where TStorage : StorageBase<TKey, TJson>, new()
{
    public EventStreamCachedOperation(
        CachedEndpoint<TKey, TJson, TStorage> CachedEndpoint,
        Endpoint<TKey, TJson> Endpoint,
        TableAccessor<TKey, TJson, TStorage> Table) : base(CachedEndpoint, Endpoint, Table)
    { }

    /// <summary>
    /// Enumerates pages of the entities referenced by the event stream.
    /// </summary>
    public EventStreamCachedRequest<TKey, TJson, TStorage> AsPages() =>
        new EventStreamCachedRequest<TKey, TJson, TStorage>(this.CachedEndpoint, Endpoint, Table);
}
