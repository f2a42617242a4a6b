/*
 * Groups three item lookups under one object: cache only, web only, and cache then web. The
 * constructor builds all three from the same cached endpoint, endpoint and table, so they share
 * one cache and one table.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;

namespace CYNOVIA.Clio.Caching.Operations
{
	public class GetItemCachedOperation<TKey, TJson, TStorage> : CachedOperation<TKey, TJson, TStorage> where TJson : JsonBase<TKey, TJson> where TStorage : StorageBase<TKey, TJson>, new()
	{
		public GetItemCachedOperationFromCache<TKey, TJson, TStorage> FromCache { get; protected set; }
		public GetItemCachedOperationFromWeb<TKey, TJson, TStorage> FromWeb { get; protected set; }
		public GetItemCachedOperationFromCacheOrWeb<TKey, TJson, TStorage> FromCacheOrWeb { get; protected set; }

		public GetItemCachedOperation(
			CachedEndpoint<TKey, TJson, TStorage> CachedEndpoint,
			Endpoint<TKey, TJson> Endpoint,
			TableAccessor<TKey, TJson, TStorage> Table
			) : base(CachedEndpoint, Endpoint, Table)
		{
			// These are set once here; the protected setters let subclasses replace them.
			this.FromCache = new(CachedEndpoint, Endpoint, Table);
			this.FromWeb = new(CachedEndpoint, Endpoint, Table);
			this.FromCacheOrWeb = new(CachedEndpoint, Endpoint, Table);
		}
	}
}
