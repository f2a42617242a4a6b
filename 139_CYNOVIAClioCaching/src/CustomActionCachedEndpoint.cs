using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
namespace CYNOVIA.Clio.Caching {
  /// <summary>
  /// Caches custom actions keyed by a long id, with only the shared base operations.
  /// </summary>
  public class CustomActionCachedEndpoint : CachedEndpoint<long, CustomActionJson, CustomActionStorage> {
    public CustomActionCachedEndpoint(CachedApiClient ApiClient, Endpoint<long, CustomActionJson> Endpoint, TableAccessor<long, CustomActionJson, CustomActionStorage> TableAccessor) : base(ApiClient, Endpoint, TableAccessor) {
    }
  }
}
