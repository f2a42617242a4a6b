using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
namespace CYNOVIA.Clio.Caching {
  /// <summary>
  /// Caches activities (time entries, expenses, fixed fees) keyed by a long id, with only the shared
  /// base operations.
  /// </summary>
  public class ActivityCachedEndpoint : CachedEndpoint<long, ActivityJson, ActivityStorage> {
    public ActivityCachedEndpoint(CachedApiClient ApiClient, Endpoint<long, ActivityJson> Endpoint, TableAccessor<long, ActivityJson, ActivityStorage> TableAccessor) : base(ApiClient, Endpoint, TableAccessor) {
    }
  }
}
