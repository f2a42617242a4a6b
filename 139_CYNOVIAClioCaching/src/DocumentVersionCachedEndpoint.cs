/*
 * Binds CachedEndpoint to long keys, DocumentVersionJson and DocumentVersionStorage; the
 * constructor passes the API client, endpoint and table accessor unchanged to the base.
 */
using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
namespace CYNOVIA.Clio.Caching {
  public class DocumentVersionCachedEndpoint : CachedEndpoint<long, DocumentVersionJson, DocumentVersionStorage> {
    public DocumentVersionCachedEndpoint(CachedApiClient ApiClient, Endpoint<long, DocumentVersionJson> Endpoint, TableAccessor<long, DocumentVersionJson, DocumentVersionStorage> TableAccessor) : base(ApiClient, Endpoint, TableAccessor) {
    }
  }
}
