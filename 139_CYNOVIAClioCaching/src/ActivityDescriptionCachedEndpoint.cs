using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
namespace CYNOVIA.Clio.Caching {
  /// <summary>
  /// Caches activity descriptions keyed by a long id, with only the shared base operations.
  /// </summary>
  public class ActivityDescriptionCachedEndpoint : CachedEndpoint<long, ActivityDescriptionJson, ActivityDescriptionStorage> {
    public ActivityDescriptionCachedEndpoint(CachedApiClient ApiClient, Endpoint<long, ActivityDescriptionJson> Endpoint, TableAccessor<long, ActivityDescriptionJson, ActivityDescriptionStorage> TableAccessor) : base(ApiClient, Endpoint, TableAccessor) {
    }
  }
}
