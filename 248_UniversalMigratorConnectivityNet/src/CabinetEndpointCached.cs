/*
 * Caches the full cabinet list once and answers single-cabinet lookups from that list, so no
 * per-cabinet request is made.
 */
namespace UniversalMigrator.Connectivity.NetDocuments;

public class CabinetEndpointCached : EndpointCached
{
   protected CabinetEndpoint Endpoint { get; }
   public CabinetEndpointCached(CabinetEndpoint Endpoint)
   {
      this.Endpoint = Endpoint;
      List = new(InternalListAsync);
      Get = new(InternalGetAsync, CabinetCacheKey());
   }
   public CachedOperation<ImmutableList<CabinetJson>> List { get; }
   public CachedOperation<string, CabinetJson> Get { get; }
   private Task<ImmutableList<CabinetJson>> InternalListAsync() => Endpoint.ListAsync();
   private async Task<CabinetJson> InternalGetAsync(string CabinetId)
   {
      ImmutableList<CabinetJson> Returned = await List.InvokeAsync();
      // First throws when no cabinet in the cached list has a matching id.
      return Returned.Where(x => x.Id.AsText().Equals(CabinetId)).First();
   }
}
