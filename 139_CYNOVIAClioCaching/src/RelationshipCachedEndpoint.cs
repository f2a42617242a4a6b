/*
 * Specializes CachedEndpoint for long keys with RelationshipJson and RelationshipStorage; the
 * constructor only hands its API client, endpoint and table accessor to the base.
 */
using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
namespace CYNOVIA.Clio.Caching {
  public class RelationshipCachedEndpoint : CachedEndpoint<long, RelationshipJson, RelationshipStorage> {
    public RelationshipCachedEndpoint(CachedApiClient ApiClient, Endpoint<long, RelationshipJson> Endpoint, TableAccessor<long, RelationshipJson, RelationshipStorage> TableAccessor) : base(ApiClient, Endpoint, TableAccessor) {
    }
  }
}
