using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
namespace CYNOVIA.Clio.Caching {
  /// <summary>
  /// Caches activity rates keyed by a long id, with only the shared base operations.
  /// </summary>
  public class ActivityRateCachedEndpoint : CachedEndpoint<long, ActivityRateJson, ActivityRateStorage> {
    public ActivityRateCachedEndpoint(CachedApiClient ApiClient, Endpoint<long, ActivityRateJson> Endpoint, TableAccessor<long, ActivityRateJson, ActivityRateStorage> TableAccessor) : base(ApiClient, Endpoint, TableAccessor) {
    }
  }
}
