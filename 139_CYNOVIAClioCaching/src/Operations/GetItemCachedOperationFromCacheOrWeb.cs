/*
 * Cache-then-web lookup source. WithId binds a key to a request that tries the cache first and
 * falls back to the web endpoint.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;

namespace CYNOVIA.Clio.Caching.Operations
{
	public class GetItemCachedOperationFromCacheOrWeb<TKey, TJson, TStorage> : GetItemCachedOperationFrom<TKey, TJson, TStorage> where TJson : JsonBase<TKey, TJson> where TStorage : StorageBase<TKey, TJson>, new()
	{
		public GetItemCachedOperationFromCacheOrWeb(
			CachedEndpoint<TKey, TJson, TStorage> CachedEndpoint,
			Endpoint<TKey, TJson> Endpoint,
			TableAccessor<TKey, TJson, TStorage> Table
			) : base(CachedEndpoint, Endpoint, Table)
		{
		}

		/// <summary>
		/// Nothing is fetched here; the work starts when InvokeAsync is called on the returned
		/// request.
		/// </summary>
		public override GetItemCachedRequestFromCacheOrWebWithId<TKey, TJson, TStorage> WithId(TKey Id)
		{
			return new(Id, CachedEndpoint, Endpoint, Table);
		}
	}
}
