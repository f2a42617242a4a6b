using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
namespace CYNOVIA.Clio.Caching {
  /// <summary>
  /// Caches communications keyed by a long id, with only the shared base operations.
  /// </summary>
  public class CommunicationCachedEndpoint : CachedEndpoint<long, CommunicationJson, CommunicationStorage> {
    public CommunicationCachedEndpoint(CachedApiClient ApiClient, Endpoint<long, CommunicationJson> Endpoint, TableAccessor<long, CommunicationJson, CommunicationStorage> TableAccessor) : base(ApiClient, Endpoint, TableAccessor) {
    }
  }
}
