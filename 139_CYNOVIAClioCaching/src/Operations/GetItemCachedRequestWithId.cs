/*
 * Abstract base for item requests keyed by one id. It stores the key for subclasses and leaves
 * InvokeAsync abstract, so the cache, web and cache-or-web variants each decide where the item
 * comes from.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
using System.Threading;
using System.Threading.Tasks;

namespace CYNOVIA.Clio.Caching.Operations
{
	public abstract class GetItemCachedRequestWithId<TKey, TJson, TStorage> : CachedRequest<TKey, TJson, TStorage>, IRequest<TJson> where TJson : JsonBase<TKey, TJson> where TStorage : StorageBase<TKey, TJson>, new()
	{
		public abstract Task<TJson> InvokeAsync(CancellationToken Token = default);

		protected TKey Id { get; private set; }

		protected GetItemCachedRequestWithId(
			TKey Id,
			CachedEndpoint<TKey, TJson, TStorage> CachedEndpoint,
			Endpoint<TKey, TJson> Endpoint,
			TableAccessor<TKey, TJson, TStorage> Table
			) : base(CachedEndpoint, Endpoint, Table)
		{
			this.Id = Id;
		}
	}
}
