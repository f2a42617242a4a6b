/*
 * Pairs one API endpoint with its storage table and exposes a fixed set of cached operations for
 * it, all built in the constructor from the same owner, endpoint and table accessor. The raw
 * endpoint stays reachable as WithoutCaching. Subclasses supply the concrete endpoint and accessor
 * through the protected constructor. Every operation except Cache receives this instance as its
 * owner. Because the properties are get-only, the set of operations and the endpoint they share
 * are fixed for the object's lifetime.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http;
using CYNOVIA.Clio.Http.Operations;

namespace CYNOVIA.Clio.Caching.Operations;

public abstract class CachedEndpoint<TKey, TJson, TStorage>
	where TJson : JsonBase<TKey, TJson> where TStorage : StorageBase<TKey, TJson>, new()
{
	public CachedApiClient ApiClient { get; }

	/// <summary>
	/// The same endpoint instance that every operation below wraps.
	/// </summary>
	public Endpoint<TKey, TJson> WithoutCaching { get; }

	protected TableAccessor<TKey, TJson, TStorage> TableAccessor { get; }

	/// <summary>
	/// The operations are built from the parameters, so all of them share the exact Endpoint and
	/// TableAccessor passed in. This object is handed to them while the base constructor is still
	/// running, before any subclass constructor body has run, so they must not read subclass state
	/// during construction.
	/// </summary>
	protected CachedEndpoint(CachedApiClient ApiClient, Endpoint<TKey, TJson> Endpoint,
		TableAccessor<TKey, TJson, TStorage> TableAccessor)
	{
		this.ApiClient = ApiClient;
		WithoutCaching = Endpoint;
		this.TableAccessor = TableAccessor;

		GetItem = new GetItemCachedOperation<TKey, TJson, TStorage>(this, Endpoint, TableAccessor);
		AddItem = new AddItemCachedOperation<TKey, TJson, TStorage>(this, Endpoint, TableAccessor);
		UpdateItem = new UpdateItemCachedOperation<TKey, TJson, TStorage>(this, Endpoint, TableAccessor);
		DeleteItem = new DeleteItemCachedOperation<TKey, TJson, TStorage>(this, Endpoint, TableAccessor);
		IdSearch = new IdSearchCachedOperation<TKey, TJson, TStorage>(this, Endpoint, TableAccessor);
		IndexSearch = new IndexSearchCachedOperation<TKey, TJson, TStorage>(this, Endpoint, TableAccessor);
		PageSearch = new PageSearchCachedOperation<TKey, TJson, TStorage>(this, Endpoint, TableAccessor);
		AdaptiveSearch = new AdaptiveSearchCachedOperation<TKey, TJson, TStorage>(this, Endpoint, TableAccessor);
		EventStream = new EventStreamCachedOperation<TKey, TJson, TStorage>(this, Endpoint, TableAccessor);
		Synchronize = new CachedSynchronizeOperation<TKey, TJson, TStorage>(this, Endpoint, TableAccessor);
		// Cache gets only the table accessor, with no owner or endpoint.
		Cache = new CachedTableOperation<TKey, TJson, TStorage>(TableAccessor);
	}

	public GetItemCachedOperation<TKey, TJson, TStorage> GetItem { get; }

	public AddItemCachedOperation<TKey, TJson, TStorage> AddItem { get; }

	public UpdateItemCachedOperation<TKey, TJson, TStorage> UpdateItem { get; }

	public DeleteItemCachedOperation<TKey, TJson, TStorage> DeleteItem { get; }

	public IdSearchCachedOperation<TKey, TJson, TStorage> IdSearch { get; }

	public IndexSearchCachedOperation<TKey, TJson, TStorage> IndexSearch { get; }

	public PageSearchCachedOperation<TKey, TJson, TStorage> PageSearch { get; }

	public AdaptiveSearchCachedOperation<TKey, TJson, TStorage> AdaptiveSearch { get; }

	public EventStreamCachedOperation<TKey, TJson, TStorage> EventStream { get; }
	public CachedSynchronizeOperation<TKey, TJson, TStorage> Synchronize { get; }

	public CachedTableOperation<TKey, TJson, TStorage> Cache { get; }
}
