/*
 * Binds CachedEndpoint to long keys, TaskJson and TaskStorage; the constructor forwards its three
 * arguments to the base unchanged.
 */
using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
namespace CYNOVIA.Clio.Caching {
  public class TaskCachedEndpoint : CachedEndpoint<long, TaskJson, TaskStorage> {
    public TaskCachedEndpoint(CachedApiClient ApiClient, Endpoint<long, TaskJson> Endpoint, TableAccessor<long, TaskJson, TaskStorage> TableAccessor) : base(ApiClient, Endpoint, TableAccessor) {
    }
  }
}
