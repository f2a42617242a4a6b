/*
 * Binds CachedEndpoint to long keys, MatterStageJson and MatterStageStorage; nothing is added, and
 * the constructor forwards its three arguments to the base unchanged.
 */
using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
namespace CYNOVIA.Clio.Caching {
  public class MatterStageCachedEndpoint : CachedEndpoint<long, MatterStageJson, MatterStageStorage> {
    public MatterStageCachedEndpoint(CachedApiClient ApiClient, Endpoint<long, MatterStageJson> Endpoint, TableAccessor<long, MatterStageJson, MatterStageStorage> TableAccessor) : base(ApiClient, Endpoint, TableAccessor) {
    }
  }
}
