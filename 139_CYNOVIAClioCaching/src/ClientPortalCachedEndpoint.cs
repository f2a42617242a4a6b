using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
namespace CYNOVIA.Clio.Caching {
  /// <summary>
  /// Caches client portals keyed by a long id, with only the shared base operations.
  /// </summary>
  public class ClientPortalCachedEndpoint : CachedEndpoint<long, ClientPortalJson, ClientPortalStorage> {
    public ClientPortalCachedEndpoint(CachedApiClient ApiClient, Endpoint<long, ClientPortalJson> Endpoint, TableAccessor<long, ClientPortalJson, ClientPortalStorage> TableAccessor) : base(ApiClient, Endpoint, TableAccessor) {
    }
  }
}
