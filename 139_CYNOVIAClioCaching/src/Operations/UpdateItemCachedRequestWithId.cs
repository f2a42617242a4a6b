/*
 * Sends an update for one item, then stores the returned item in the table and hands it back.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Exceptions;
using CYNOVIA.Clio.Http.Operations;
using System.Threading;
using System.Threading.Tasks;

namespace CYNOVIA.Clio.Caching.Operations
{
	public class UpdateItemCachedRequestWithId<TKey, TJson, TStorage> : CachedRequest<TKey, TJson, TStorage>, IRequest<TJson> where TJson : JsonBase<TKey, TJson> where TStorage : StorageBase<TKey, TJson>, new()
	{
		protected TKey Id { get; private set; }
		/// <summary>
		/// Untyped payload; it is wrapped by DynamicDataRequestJson.Create only when the request is
		/// invoked.
		/// </summary>
		protected object Data { get; private set; }

		public UpdateItemCachedRequestWithId(
			TKey Id,
			object Data,
			CachedEndpoint<TKey, TJson, TStorage> CachedEndpoint,
			Endpoint<TKey, TJson> Endpoint,
			TableAccessor<TKey, TJson, TStorage> Table
			) : base(CachedEndpoint, Endpoint, Table)
		{
			this.Id = Id;
			this.Data = Data;
		}

		public async Task<TJson> InvokeAsync(CancellationToken Token = default)
		{
			var Request = DynamicDataRequestJson.Create(Data);

			var Response = await Endpoint.UpdateItem.WithId(Id).ByRequest(Request).AsJsonOrExceptionAsync<PageItemResponseJson<TJson>>(Token: Token);

			var Item = Response?.Data;
			// A null response or missing Data raises RecordInvalidException rather than
			// NotFoundException, and the table is left unchanged.
			if (Item is null) throw new RecordInvalidException();

			var Ret = Item;

			// The flag passed here is false, while the get requests pass true.
			await Table.UpsertAsync(false, Ret);

			return Ret;
		}
	}
}
