/*
 * Abstract base for the three lookup sources. Each subclass only overrides WithId to return its
 * own request type, bound to the key and to the endpoints and table this operation holds.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;

namespace CYNOVIA.Clio.Caching.Operations
{
	public abstract class GetItemCachedOperationFrom<TKey, TJson, TStorage> : CachedOperation<TKey, TJson, TStorage> where TJson : JsonBase<TKey, TJson> where TStorage : StorageBase<TKey, TJson>, new()
	{
		public abstract GetItemCachedRequestWithId<TKey, TJson, TStorage> WithId(TKey Id);

		protected GetItemCachedOperationFrom(
			CachedEndpoint<TKey, TJson, TStorage> CachedEndpoint,
			Endpoint<TKey, TJson> Endpoint,
			TableAccessor<TKey, TJson, TStorage> Table
			) : base(CachedEndpoint, Endpoint, Table)
		{
		}
	}
}
