/*
 * Deletes one item by key on the remote endpoint, then removes the same key from the local table,
 * returning true once both steps complete.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
using System.Threading;
using System.Threading.Tasks;

namespace CYNOVIA.Clio.Caching.Operations
{
	public class DeleteItemCachedRequestWithId<TKey, TJson, TStorage> : CachedRequest<TKey, TJson, TStorage>, IRequest<bool> where TJson : JsonBase<TKey, TJson> where TStorage : StorageBase<TKey, TJson>, new()
	{
		protected TKey Id { get; private set; }

		public DeleteItemCachedRequestWithId(
			TKey Id,
			CachedEndpoint<TKey, TJson, TStorage> CachedEndpoint,
			Endpoint<TKey, TJson> Endpoint,
			TableAccessor<TKey, TJson, TStorage> Table
			) : base(CachedEndpoint, Endpoint, Table)
		{
			this.Id = Id;
		}

		public async Task<bool> InvokeAsync(CancellationToken Token = default)
		{
			// The parsed response is thrown away. Awaiting it first means an exception here skips
			// the table delete, so the cached row stays.
			System.ObjectExtensions.Ignore(
				await Endpoint.DeleteItem
					.WithId(Id)
					.AsJsonOrExceptionAsync<PageItemResponseJson<TJson>>(Token: Token)
				);
			// A one-element collection expression wraps the single key.
			await Table.DeleteAsync([Id]);
			return true;
		}
	}
}
