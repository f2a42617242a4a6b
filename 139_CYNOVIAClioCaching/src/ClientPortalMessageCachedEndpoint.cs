using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
namespace CYNOVIA.Clio.Caching {
  /// <summary>
  /// Caches the messages of one client portal keyed by a long id; the endpoint it is given is scoped
  /// to that portal.
  /// </summary>
  public class ClientPortalMessageCachedEndpoint : CachedEndpoint<long, ClientPortalMessageJson, ClientPortalMessageStorage> {
    public ClientPortalMessageCachedEndpoint(CachedApiClient ApiClient, Endpoint<long, ClientPortalMessageJson> Endpoint, TableAccessor<long, ClientPortalMessageJson, ClientPortalMessageStorage> TableAccessor) : base(ApiClient, Endpoint, TableAccessor) {
    }
  }
}
