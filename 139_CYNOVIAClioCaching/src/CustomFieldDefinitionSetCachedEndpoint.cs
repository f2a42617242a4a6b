/*
 * Keyed by long, this endpoint works on CustomFieldGroupJson and CustomFieldGroupStorage rather
 * than any set type its name suggests; the constructor only passes the API client, endpoint and
 * table accessor to CachedEndpoint.
 */
using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
namespace CYNOVIA.Clio.Caching {
  public class CustomFieldDefinitionSetCachedEndpoint : CachedEndpoint<long, CustomFieldGroupJson, CustomFieldGroupStorage> {
    public CustomFieldDefinitionSetCachedEndpoint(CachedApiClient ApiClient, Endpoint<long, CustomFieldGroupJson> Endpoint, TableAccessor<long, CustomFieldGroupJson, CustomFieldGroupStorage> TableAccessor) : base(ApiClient, Endpoint, TableAccessor) {
    }
  }
}
