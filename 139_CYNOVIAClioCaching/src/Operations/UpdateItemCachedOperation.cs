/*
 * Entry point for updates. WithId pairs a key and an untyped payload with the operation's
 * endpoints and table in a new request, and nothing is sent until that request is invoked.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;

namespace CYNOVIA.Clio.Caching.Operations
{
	public class UpdateItemCachedOperation<TKey, TJson, TStorage> : CachedOperation<TKey, TJson, TStorage> where TJson : JsonBase<TKey, TJson> where TStorage : StorageBase<TKey, TJson>, new()
	{
		public UpdateItemCachedOperation(
			CachedEndpoint<TKey, TJson, TStorage> CachedEndpoint,
			Endpoint<TKey, TJson> Endpoint,
			TableAccessor<TKey, TJson, TStorage> Table
			) : base(CachedEndpoint, Endpoint, Table)
		{
		}

		public UpdateItemCachedRequestWithId<TKey, TJson, TStorage> WithId(TKey Id, object Data)
		{
			return new(Id, Data, CachedEndpoint, Endpoint, Table);
		}
	}
}
