/*
 * Wraps the cabinet attribute endpoint so each cabinet's attribute definitions and attribute id
 * set are read through cached operations keyed by cabinet id. The id set is built from the cached
 * list rather than from a second endpoint call. Add and remove calls go straight to the wrapped
 * endpoint and then clear both caches so that later reads fetch again.
 */
namespace UniversalMigrator.Connectivity.NetDocuments;

public class CabinetAttributeEndpointCached : EndpointCached
{
   protected CabinetAttributeEndpoint Endpoint { get; }
   public CabinetAttributeEndpointCached(CabinetAttributeEndpoint Endpoint)
   {
      this.Endpoint = Endpoint;
      // Both caches get the case-insensitive comparer from CabinetCacheKey, so "Cab1" and "cab1"
      // share one entry.
      List = new(InternalListAsync, CabinetCacheKey());
      Ids = new(InternalIdsAsync, CabinetCacheKey());
   }
   protected CachedOperation<string, ImmutableDictionary<long, CabinetAttributeDefinitionJson>> List { get; }
   protected CachedOperation<string, ImmutableHashSet<long>> Ids { get; }
   protected Task<ImmutableDictionary<long, CabinetAttributeDefinitionJson>> InternalListAsync(string CabinetId) => Endpoint.ListAsync(CabinetId);
   protected async Task<ImmutableHashSet<long>> InternalIdsAsync(string CabinetId)
   {
      // Goes through the cached ListAsync, so an id lookup fills or reuses the list cache.
      ImmutableDictionary<long, CabinetAttributeDefinitionJson> Result = await ListAsync(CabinetId);
      return Result.Keys.ToImmutableHashSet();
   }
   public Task<ImmutableHashSet<long>> IdsAsync(CabinetIdRequest Request, CancellationToken Token = default) => IdsAsync(Request.CabinetId, Token);
   public Task<ImmutableHashSet<long>> IdsAsync(string CabinetId, CancellationToken Token = default)
   {
      // InvokeAsync takes no token, so this token is not passed on to the fetch.
      Token.Ignore();
      return Ids.InvokeAsync(CabinetId);
   }
   public Task<ImmutableDictionary<long, CabinetAttributeDefinitionJson>> ListAsync(CabinetIdRequest Request, CancellationToken Token = default) => ListAsync(Request.CabinetId, Token);
   public Task<ImmutableDictionary<long, CabinetAttributeDefinitionJson>> ListAsync(string CabinetId, CancellationToken Token = default)
   {
      Token.Ignore();
      return List.InvokeAsync(CabinetId);
   }
   public async Task AddAsync(string CabinetId, IEnumerable<long> AttributeIds, CancellationToken Token = default)
   {
      // The caches are cleared only after the endpoint call completes; if it throws, the cached
      // data stays as it was.
      await Endpoint.AddAsync(CabinetId, AttributeIds, Token);
      await List.ClearCacheAsync();
      await Ids.ClearCacheAsync();
   }
   public async Task RemoveAsync(string CabinetId, IEnumerable<long> AttributeIds, CancellationToken Token = default)
   {
      await Endpoint.RemoveAsync(CabinetId, AttributeIds, Token);
      await List.ClearCacheAsync();
      await Ids.ClearCacheAsync();
   }
   public async Task AddAsync(CabinetAttributeAddRequest Request, CancellationToken Token = default)
   {
      await Endpoint.AddAsync(Request, Token);
      await List.ClearCacheAsync();
      await Ids.ClearCacheAsync();
   }
   public async Task RemoveAsync(CabinetAttributeRemoveRequest Request, CancellationToken Token = default)
   {
      await Endpoint.RemoveAsync(Request, Token);
      await List.ClearCacheAsync();
      await Ids.ClearCacheAsync();
   }
}
