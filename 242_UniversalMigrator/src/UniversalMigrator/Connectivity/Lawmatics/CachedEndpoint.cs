/*
 * Wraps a remote API endpoint so that every item or page fetched or written through it is also
 * saved to local storage. The abstract base exposes the public calls and forwards each one to a
 * protected abstract counterpart. The two-parameter subclass implements these by calling the
 * underlying Endpoint first. It then upserts the returned JSON, or purges by Id after a delete,
 * through a StorageAccessor bound to the client's Context. Storage is touched only after the
 * awaited API call returns, so a call that throws leaves the stored copy as it was.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Lawmatics;

/// <summary>
/// Public calls are thin forwards to protected abstract members, so a subclass decides how caching
/// happens while callers keep one fixed API.
/// </summary>
public abstract class CachedEndpoint<TJson> : DisplayClass
  where TJson : JsonBase
{
  public CachedApiClient ApiClient { get; }

  public Endpoint<TJson> Endpoint { get; }

  protected CachedEndpoint(CachedApiClient ApiClient)
  {
    this.ApiClient = ApiClient;
    // The uncached endpoint for TJson is resolved once, from the inner ApiClient of the
    // CachedApiClient, and reused by every call.
    this.Endpoint = ApiClient.ApiClient.GetEndpoint<TJson>();
  }

  public Task<TJson?> SelectItemAsync(string Id, CancellationToken Token = default) =>
    this.SelectItemInternalAsync(Id, Token);

  public Task<TJson?> InsertItemAsync(object Request, CancellationToken Token = default) =>
    this.InsertItemInternalAsync(Request, Token);

  public Task<TJson?> UpdateItemAsync(
    string Id,
    object Request,
    CancellationToken Token = default
  ) => this.UpdateItemInternalAsync(Id, Request, Token);

  public Task<TJson?> UpsertItemAsync(
    string Id,
    object Request,
    CancellationToken Token = default
  ) => this.UpsertItemInternalAsync(Id, Request, Token);

  public Task DeleteItemAsync(string Id, CancellationToken Token = default) =>
    this.DeleteItemInternalAsync(Id, Token);

  public Task<ImmutableArray<TJson>?> GetPageAsync(
    long Page,
    CancellationToken Token = default
  ) => this.GetPageInternalAsync(Page, Token);

  /// <summary>
  /// The walker pages through the cached GetPageAsync, so every page it requests is also stored; a
  /// missing page response becomes null Values.
  /// </summary>
  public ConcurrentPageWalker<string, TJson> GetQuery() =>
    new ConcurrentPageWalker<string, TJson>
    { GetPageAsync = async x => new GetPageResponse<TJson> {
      Values = await this.GetPageAsync(x.Page, x.Token)
    } };

  protected abstract Task<TJson?> SelectItemInternalAsync(string Id, CancellationToken Token);

  protected abstract Task<TJson?> InsertItemInternalAsync(object Request, CancellationToken Token);

  protected abstract Task<TJson?> UpdateItemInternalAsync(
    string Id,
    object Request,
    CancellationToken Token
  );

  protected abstract Task<TJson?> UpsertItemInternalAsync(
    string Id,
    object Request,
    CancellationToken Token
  );

  protected abstract Task DeleteItemInternalAsync(string Id, CancellationToken Token);

  protected abstract Task<ImmutableArray<TJson>?> GetPageInternalAsync(
    long Page,
    CancellationToken Token
  );
}

/// <summary>
/// The concrete cache, where TStorage selects the storage kind that StorageAccessor writes TJson
/// records into.
/// </summary>
public class CachedEndpoint<TJson, TStorage> : CachedEndpoint<TJson>
  where TJson : JsonBase
  where TStorage : StorageBase
{
  protected StorageAccessor<TJson, TStorage> Storage { get; }

  public CachedEndpoint(CachedApiClient ApiClient) : base(ApiClient)
  {
    // The accessor shares the client's Context, so cached writes go to the same store the
    // CachedApiClient was given.
    this.Storage = new StorageAccessor<TJson, TStorage> { Context = ApiClient.Context };
  }

  protected override async Task<TJson?> SelectItemInternalAsync(
    string Id,
    CancellationToken Token
  )
  {
    TJson? ret = await this.Endpoint.SelectItemAsync(Id, Token);
    // Runs only after the API call has returned; if that call throws, storage keeps its previous
    // copy.
    await this.Storage.UpsertAsync(ret);
    return ret;
  }

  protected override async Task<TJson?> InsertItemInternalAsync(
    object Request,
    CancellationToken Token
  )
  {
    TJson? ret = await this.Endpoint.InsertItemAsync(Request, Token);
    await this.Storage.UpsertAsync(ret);
    return ret;
  }

  protected override async Task<TJson?> UpdateItemInternalAsync(
    string Id,
    object Request,
    CancellationToken Token
  )
  {
    TJson? ret = await this.Endpoint.UpdateItemAsync(Id, Request, Token);
    await this.Storage.UpsertAsync(ret);
    return ret;
  }

  protected override async Task<TJson?> UpsertItemInternalAsync(
    string Id,
    object Request,
    CancellationToken Token
  )
  {
    TJson? ret = await this.Endpoint.UpsertItemAsync(Id, Request, Token);
    await this.Storage.UpsertAsync(ret);
    return ret;
  }

  protected override async Task DeleteItemInternalAsync(string Id, CancellationToken Token)
  {
    await this.Endpoint.DeleteAsync(Id, Token);
    // The purge follows the remote delete, so if the delete throws, the stored record stays.
    await this.Storage.PurgeAsync(Id);
  }

  protected override async Task<ImmutableArray<TJson>?> GetPageInternalAsync(
    long Page,
    CancellationToken Token
  )
  {
    ImmutableArray<TJson>? ret = await this.Endpoint.GetPageAsync(Page, Token);
    // The whole page is upserted in one call, so storage matches what paging returned.
    await this.Storage.UpsertAsync(ret);
    return ret;
  }
}
