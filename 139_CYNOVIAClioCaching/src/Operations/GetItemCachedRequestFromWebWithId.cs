/*
 * Fetches one item by key from the web endpoint, unwraps its data from the page-item response,
 * writes it to the table with UpsertAsync, and returns it.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Exceptions;
using CYNOVIA.Clio.Http.Operations;
using System.Threading;
using System.Threading.Tasks;

namespace CYNOVIA.Clio.Caching.Operations
{
	public class GetItemCachedRequestFromWebWithId<TKey, TJson, TStorage> : GetItemCachedRequestWithId<TKey, TJson, TStorage> where TJson : JsonBase<TKey, TJson> where TStorage : StorageBase<TKey, TJson>, new()
	{
		public GetItemCachedRequestFromWebWithId(
			TKey Id,
			CachedEndpoint<TKey, TJson, TStorage> CachedEndpoint,
			Endpoint<TKey, TJson> Endpoint,
			TableAccessor<TKey, TJson, TStorage> Table
			) : base(Id, CachedEndpoint, Endpoint, Table)
		{
		}

		public async override Task<TJson> InvokeAsync(CancellationToken Token = default)
		{
			var Response = await Endpoint.GetItem.WithId(Id).AsJsonOrExceptionAsync<PageItemResponseJson<TJson>>(Token: Token);

			// Either a null response or a null Data field ends in NotFoundException, so the table
			// is only written when a real item came back.
			var Item = Response?.Data;
			if (Item is null) throw NotFoundException.FromMissingId(Id);

			var Ret = Item;

			await Table.UpsertAsync(true, Ret);

			return Ret;
		}
	}
}
