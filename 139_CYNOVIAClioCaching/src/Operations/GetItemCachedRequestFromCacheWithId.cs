/*
 * Reads one item by key from the cache alone. It throws NotFoundException instead of returning
 * null, so callers never get a null result, and the endpoint and table are not used.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Exceptions;
using CYNOVIA.Clio.Http.Operations;
using System.Threading;
using System.Threading.Tasks;

namespace CYNOVIA.Clio.Caching.Operations
{
	public class GetItemCachedRequestFromCacheWithId<TKey, TJson, TStorage> : GetItemCachedRequestWithId<TKey, TJson, TStorage> where TJson : JsonBase<TKey, TJson> where TStorage : StorageBase<TKey, TJson>, new()
	{
		public GetItemCachedRequestFromCacheWithId(
			TKey Id,
			CachedEndpoint<TKey, TJson, TStorage> CachedEndpoint,
			Endpoint<TKey, TJson> Endpoint,
			TableAccessor<TKey, TJson, TStorage> Table
			) : base(Id, CachedEndpoint, Endpoint, Table)
		{
		}

		public override async Task<TJson> InvokeAsync(CancellationToken Token = default)
		{
			// A null from WhereJsonAsync becomes the exception below.
			var Item = await CachedEndpoint.Cache.WhereJsonAsync(Id);
			if (Item is null) throw NotFoundException.FromMissingId(Id);
			return Item;
		}
	}
}
