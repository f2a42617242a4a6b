using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;

namespace CYNOVIA.Clio.Caching.Operations
{
    /// <summary>
    /// Base for operations that work through both the remote endpoint and the local table for one
    /// record type. The constraints require a storage type with a parameterless constructor,
    /// where the storage type is tied to the same key and JSON type. A single TKey and TJson
    /// therefore line up across the endpoint, the cached endpoint and the table.
    /// </summary>
    public abstract class CachedOperation<TKey, TJson, TStorage> where TJson : JsonBase<TKey, TJson> where TStorage : StorageBase<TKey, TJson>, new()
    {
        /// <summary>
        /// The setters are private, so these three references are fixed when the object is built.
        /// Subclasses can read them but cannot swap them.
        /// </summary>
        protected CachedEndpoint<TKey, TJson, TStorage> CachedEndpoint { get; private set; }
        protected Endpoint<TKey, TJson> Endpoint { get; private set; }
        protected TableAccessor<TKey, TJson, TStorage> Table { get; private set; }

        /// <summary>
        /// The three collaborators are stored as given and never checked for null.
        /// </summary>
        protected CachedOperation(CachedEndpoint<TKey, TJson, TStorage> CachedEndpoint, Endpoint<TKey, TJson> Endpoint, TableAccessor<TKey, TJson, TStorage> Table)
        {
            this.CachedEndpoint = CachedEndpoint;
            this.Endpoint = Endpoint;
            this.Table = Table;
        }
    }
}
