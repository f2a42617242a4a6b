/*
 * Looks an item up in the cache and falls back to the web-only request when the cache returns
 * null. If both return null, it throws NotFoundException.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Exceptions;
using CYNOVIA.Clio.Http.Operations;
using System.Threading;
using System.Threading.Tasks;

namespace CYNOVIA.Clio.Caching.Operations
{
	public class GetItemCachedRequestFromCacheOrWebWithId<TKey, TJson, TStorage> : GetItemCachedRequestWithId<TKey, TJson, TStorage> where TJson : JsonBase<TKey, TJson> where TStorage : StorageBase<TKey, TJson>, new()
	{
		public GetItemCachedRequestFromCacheOrWebWithId(
			TKey Id,
			CachedEndpoint<TKey, TJson, TStorage> CachedEndpoint,
			Endpoint<TKey, TJson> Endpoint,
			TableAccessor<TKey, TJson, TStorage> Table
			) : base(Id, CachedEndpoint, Endpoint, Table)
		{
		}

		public override async Task<TJson> InvokeAsync(CancellationToken Token = default)
		{
			// Item starts as null, so the cache lookup always runs first.
			var Item = default(TJson);

			if (Item == null) Item = await CachedEndpoint.Cache.WhereJsonAsync(Id);
			if (Item == null) Item = await CachedEndpoint.GetItem.FromWeb.WithId(Id).InvokeAsync();
			if (Item is null) throw NotFoundException.FromMissingId(Id);

			var Ret = Item;

			// The item is upserted whether it came from the cache or from the web request, and the
			// web request also upserts it itself.
			await Table.UpsertAsync(true, Ret);

			return Ret;
		}
	}
}
