/*
 * Binds the generic CachedEndpoint base to long keys, CustomFieldDefinitionJson and
 * CustomFieldDefinitionStorage; the constructor only hands its API client, endpoint and table
 * accessor to the base and adds no members.
 */
using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
namespace CYNOVIA.Clio.Caching {
  public class CustomFieldDefinitionCachedEndpoint : CachedEndpoint<long, CustomFieldDefinitionJson, CustomFieldDefinitionStorage> {
    public CustomFieldDefinitionCachedEndpoint(CachedApiClient ApiClient, Endpoint<long, CustomFieldDefinitionJson> Endpoint, TableAccessor<long, CustomFieldDefinitionJson, CustomFieldDefinitionStorage> TableAccessor) : base(ApiClient, Endpoint, TableAccessor) {
    }
  }
}
