/*
 * Web-only lookup source. WithId binds a key to a request that calls the remote endpoint and then
 * writes the result to the table.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;

namespace CYNOVIA.Clio.Caching.Operations
{
	public class GetItemCachedOperationFromWeb<TKey, TJson, TStorage> : GetItemCachedOperationFrom<TKey, TJson, TStorage> where TJson : JsonBase<TKey, TJson> where TStorage : StorageBase<TKey, TJson>, new()
	{
		public GetItemCachedOperationFromWeb(
			CachedEndpoint<TKey, TJson, TStorage> CachedEndpoint,
			Endpoint<TKey, TJson> Endpoint,
			TableAccessor<TKey, TJson, TStorage> Table
			) : base(CachedEndpoint, Endpoint, Table)
		{
		}

		/// <summary>
		/// The returned request has not run yet; calling its InvokeAsync performs the fetch.
		/// </summary>
		public override GetItemCachedRequestFromWebWithId<TKey, TJson, TStorage> WithId(TKey Id)
		{
			return new(Id, CachedEndpoint, Endpoint, Table);
		}
	}
}
