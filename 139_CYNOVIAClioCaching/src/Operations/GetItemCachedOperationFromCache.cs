/*
 * Cache-only lookup source. WithId binds a key to a request that reads the cache and never calls
 * the web, and the covariant override returns the concrete request type.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;

namespace CYNOVIA.Clio.Caching.Operations
{
	public class GetItemCachedOperationFromCache<TKey, TJson, TStorage> : GetItemCachedOperationFrom<TKey, TJson, TStorage> where TJson : JsonBase<TKey, TJson> where TStorage : StorageBase<TKey, TJson>, new()
	{
		public GetItemCachedOperationFromCache(
			CachedEndpoint<TKey, TJson, TStorage> CachedEndpoint,
			Endpoint<TKey, TJson> Endpoint,
			TableAccessor<TKey, TJson, TStorage> Table
			) : base(CachedEndpoint, Endpoint, Table)
		{
		}

		/// <summary>
		/// Nothing is fetched until the returned request is invoked.
		/// </summary>
		public override GetItemCachedRequestFromCacheWithId<TKey, TJson, TStorage> WithId(TKey Id)
		{
			return new(Id, CachedEndpoint, Endpoint, Table);
		}
	}
}
