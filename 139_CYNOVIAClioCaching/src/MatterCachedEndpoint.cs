/*
 * Specializes CachedEndpoint for long keys with MatterJson and MatterStorage; the constructor only
 * hands the client, endpoint and accessor to the base.
 */
using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
namespace CYNOVIA.Clio.Caching {
  public class MatterCachedEndpoint : CachedEndpoint<long, MatterJson, MatterStorage> {
    public MatterCachedEndpoint(CachedApiClient ApiClient, Endpoint<long, MatterJson> Endpoint, TableAccessor<long, MatterJson, MatterStorage> TableAccessor) : base(ApiClient, Endpoint, TableAccessor) {
    }
  }
}
