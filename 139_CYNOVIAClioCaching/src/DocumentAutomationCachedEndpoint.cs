/*
 * Binds CachedEndpoint to long keys, DocumentAutomationJson and DocumentAutomationStorage; nothing
 * is added, and the constructor forwards the API client, endpoint and table accessor to the base
 * as given.
 */
using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
namespace CYNOVIA.Clio.Caching {
  public class DocumentAutomationCachedEndpoint : CachedEndpoint<long, DocumentAutomationJson, DocumentAutomationStorage> {
    public DocumentAutomationCachedEndpoint(CachedApiClient ApiClient, Endpoint<long, DocumentAutomationJson> Endpoint, TableAccessor<long, DocumentAutomationJson, DocumentAutomationStorage> TableAccessor) : base(ApiClient, Endpoint, TableAccessor) {
    }
  }
}
