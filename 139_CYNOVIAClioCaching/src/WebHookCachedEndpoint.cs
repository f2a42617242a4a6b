/*
 * Specializes CachedEndpoint for long keys with WebHookJson and WebHookStorage; the constructor
 * only forwards its API client, endpoint and table accessor to the base.
 */
using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
namespace CYNOVIA.Clio.Caching {
  public class WebHookCachedEndpoint : CachedEndpoint<long, WebHookJson, WebHookStorage> {
    public WebHookCachedEndpoint(CachedApiClient ApiClient, Endpoint<long, WebHookJson> Endpoint, TableAccessor<long, WebHookJson, WebHookStorage> TableAccessor) : base(ApiClient, Endpoint, TableAccessor) {
    }
  }
}
