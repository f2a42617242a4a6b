/*
 * Serves cached reads and writes for one table. CachedTableOperation turns ids, id lists, plain
 * expressions or no argument into CachableQuery objects and passes every read to the TableAccessor
 * through the three ICachableQuery overloads. Single-id reads use the keyed Item query and return
 * the first value or null, while id-list and plain-expression reads carry no cache key. The add
 * request first posts data to the remote endpoint and writes into the table only after a non-null
 * record comes back.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;

namespace CYNOVIA.Clio.Caching.Operations;

public class CachedTableOperation<TKey, TJson, TStorage>
	where TJson : JsonBase<TKey, TJson>
	where TStorage : StorageBase<TKey, TJson>, new()
{
	protected TableAccessor<TKey, TJson, TStorage> TableAccessor { get; private set; }

	public CachedTableOperation(TableAccessor<TKey, TJson, TStorage> TableAccessor)
	{
		this.TableAccessor = TableAccessor;
	}
	public void FlushMemoryCache() =>
		TableAccessor.FlushMemoryCache();

	public Task<Boolean> PurgeAsync(Expression<Func<TStorage, Boolean>> Query) =>
		TableAccessor.DeleteAsync(Query);

	public Task<ImmutableDictionary<TKey, TJson>> WhereJsonAsync() =>
		WhereJsonAsync(CachableQueries.All<TStorage>());

	public async Task<TJson?> WhereJsonAsync(TKey Id) =>
		(await WhereJsonAsync(CachableQueries.Item<TKey, TStorage>(Id)).DefaultAwait()).Values.FirstOrDefault();

	public Task<ImmutableDictionary<TKey, TJson>> WhereJsonAsync(IEnumerable<TKey> Keys) =>
		WhereJsonAsync(CachableQueries.Items<TKey, TStorage>(Keys, null));

	public Task<ImmutableDictionary<TKey, TJson>> WhereJsonAsync(Expression<Func<TStorage, Boolean>> Query) =>
		WhereJsonAsync(CachableQueries.FromQuery(Query));

	public Task<ImmutableDictionary<TKey, JsonBase<TKey, TJson>>> WhereBaseAsync() =>
		WhereBaseAsync(CachableQueries.All<TStorage>());

	public Task<ImmutableDictionary<TKey, JsonBase<TKey, TJson>>> WhereBaseAsync(IEnumerable<TKey> Keys) =>
		WhereBaseAsync(CachableQueries.Items<TKey, TStorage>(Keys, null));

	public async Task<JsonBase<TKey, TJson>?> WhereBaseAsync(TKey Id) =>
		(await WhereBaseAsync(CachableQueries.Item<TKey, TStorage>(Id)).DefaultAwait()).Values.FirstOrDefault();

	public Task<ImmutableDictionary<TKey, JsonBase<TKey, TJson>>> WhereBaseAsync(Expression<Func<TStorage, Boolean>> Query) =>
		WhereBaseAsync(CachableQueries.FromQuery(Query));

	public IAsyncEnumerable<TJson?> WhereEnumerableAsync() =>
		WhereEnumerableAsync(CachableQueries.All<TStorage>());

	public IAsyncEnumerable<TJson?> WhereEnumerableAsync(Expression<Func<TStorage, Boolean>> Query) =>
		WhereEnumerableAsync(CachableQueries.FromQuery(Query));

	public Task<ImmutableDictionary<TKey, TJson>> WhereJsonAsync(ICachableQuery<TStorage> Query) =>
		TableAccessor.WhereJsonAsync(Query);

	public Task<ImmutableDictionary<TKey, JsonBase<TKey, TJson>>> WhereBaseAsync(ICachableQuery<TStorage> Query) =>
		TableAccessor.WhereBaseAsync(Query);

	public IAsyncEnumerable<TJson?> WhereEnumerableAsync(ICachableQuery<TStorage> Query) =>
		TableAccessor.WhereEnumerableAsync(Query);
}

/// <summary>
/// Kept apart from the struct version because two methods that differ only in a class or struct
/// constraint cannot share one static class.
/// </summary>
public static class CachedTableOperationExtensions_Class
{
	/// <summary>
	/// A null Id returns default without querying; otherwise this calls the single-id lookup.
	/// </summary>
	public static async Task<TJson?> WhereJsonAsync<TKey, TJson, TStorage>(this CachedTableOperation<TKey, TJson, TStorage> This, TKey? Id)
		where TKey : class
		where TJson : JsonBase<TKey, TJson>
		where TStorage : StorageBase<TKey, TJson>, new() =>
		Id is { } _Id ? await This.WhereJsonAsync(_Id).DefaultAwait() : default;
}

public static class CachedTableOperationExtensions_Struct
{
	/// <summary>
	/// Does the same as the class version for nullable value-type keys such as Int64?; a null Id
	/// gives default.
	/// </summary>
	public static async Task<TJson?> WhereJsonAsync<TKey, TJson, TStorage>(this CachedTableOperation<TKey, TJson, TStorage> This, TKey? Id)
		where TKey : struct
		where TJson : JsonBase<TKey, TJson>
		where TStorage : StorageBase<TKey, TJson>, new() =>
		Id is { } _Id ? await This.WhereJsonAsync(_Id).DefaultAwait() : default;
}

/// <summary>
/// Factory that passes its endpoints and table on to an add request built from arbitrary data.
/// </summary>
public class AddItemCachedOperation<TKey, TJson, TStorage> : CachedOperation<TKey, TJson, TStorage>
	where TJson : JsonBase<TKey, TJson>
	where TStorage : StorageBase<TKey, TJson>, new()
{
	public AddItemCachedOperation(CachedEndpoint<TKey, TJson, TStorage> CachedEndpoint, Endpoint<TKey, TJson> Endpoint, TableAccessor<TKey, TJson, TStorage> Table) : base(CachedEndpoint, Endpoint, Table)
	{ }

	public AddItemCachedRequestByData<TKey, TJson, TStorage> ByData(Object Data) => new AddItemCachedRequestByData<TKey, TJson, TStorage>(Data, CachedEndpoint, Endpoint, Table);


}

public class AddItemCachedRequestByData<TKey, TJson, TStorage> : CachedRequest<TKey, TJson, TStorage>, IRequest<TJson>
	where TJson : JsonBase<TKey, TJson>
	where TStorage : StorageBase<TKey, TJson>, new()
{
	protected Object Data { get; private set; }

	public AddItemCachedRequestByData(Object Data, CachedEndpoint<TKey, TJson, TStorage> CachedEndpoint, Endpoint<TKey, TJson> Endpoint, TableAccessor<TKey, TJson, TStorage> Table)
		: base(CachedEndpoint, Endpoint, Table)
	{
		this.Data = Data;
	}

	public async Task<TJson> InvokeAsync(System.Threading.CancellationToken Token = default)
	{
		// Wraps the untyped data into a request body for the AddItem endpoint.
		var Content = DynamicDataRequestJson.Create(Data);

		// Throws RecordInvalidException if the response or its Data is null, so the steps below
		// always have a record to store.
		var Result
			= (await Endpoint.AddItem.ByRequest(Content)
				.AsJsonOrExceptionAsync(Token: Token).DefaultAwait())?.Data
			?? throw new Http.Exceptions.RecordInvalidException();

		// Stores the record returned by the server rather than the data that was sent, so the
		// table matches what the server returned.
		await Table.UpsertAsync(false, Result).DefaultAwait();

		return Result;
	}
}

/// <summary>
/// Factory for delete requests; WithId binds the item id together with the same endpoints and
/// table.
/// </summary>
public class DeleteItemCachedOperation<TKey, TJson, TStorage> : CachedOperation<TKey, TJson, TStorage>
	where TJson : JsonBase<TKey, TJson>
	where TStorage : StorageBase<TKey, TJson>, new()
{
	public DeleteItemCachedOperation(CachedEndpoint<TKey, TJson, TStorage> CachedEndpoint, Endpoint<TKey, TJson> Endpoint, TableAccessor<TKey, TJson, TStorage> Table) : base(CachedEndpoint, Endpoint, Table)
	{ }

	public DeleteItemCachedRequestWithId<TKey, TJson, TStorage> WithId(TKey Id) => new DeleteItemCachedRequestWithId<TKey, TJson, TStorage>(Id, CachedEndpoint, Endpoint, Table);
}
