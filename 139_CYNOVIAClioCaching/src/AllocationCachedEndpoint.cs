using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
namespace CYNOVIA.Clio.Caching {
  /// <summary>
  /// Caches allocations keyed by a long id, with only the shared base operations.
  /// </summary>
  public class AllocationCachedEndpoint : CachedEndpoint<long, AllocationJson, AllocationStorage> {
    public AllocationCachedEndpoint(CachedApiClient ApiClient, Endpoint<long, AllocationJson> Endpoint, TableAccessor<long, AllocationJson, AllocationStorage> TableAccessor) : base(ApiClient, Endpoint, TableAccessor) {
    }
  }
}
