/*
 * Abstract base that holds the cached endpoint, the plain remote endpoint and the local table for
 * one record type. All three are set once at construction and can be read only by subclasses, and
 * the shared TKey and TJson keep their types in line.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;

namespace CYNOVIA.Clio.Caching.Operations
{
    public abstract class CachedRequest<TKey, TJson, TStorage> where TJson : JsonBase<TKey, TJson> where TStorage : StorageBase<TKey, TJson>, new()
    {
        protected CachedEndpoint<TKey, TJson, TStorage> CachedEndpoint { get; private set; }
        protected Endpoint<TKey, TJson> Endpoint { get; private set; }
        protected TableAccessor<TKey, TJson, TStorage> Table { get; private set; }

        protected CachedRequest(CachedEndpoint<TKey, TJson, TStorage> CachedEndpoint, Endpoint<TKey, TJson> Endpoint, TableAccessor<TKey, TJson, TStorage> Table)
        {
            this.CachedEndpoint = CachedEndpoint;
            this.Endpoint = Endpoint;
            this.Table = Table;
        }
    }
}
