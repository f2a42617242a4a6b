/*
 * Binds CachedEndpoint to long keys, TaskTypeJson and TaskTypeStorage; the constructor only hands
 * the client, endpoint and accessor to the base.
 */
using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
namespace CYNOVIA.Clio.Caching {
  public class TaskTypeCachedEndpoint : CachedEndpoint<long, TaskTypeJson, TaskTypeStorage> {
    public TaskTypeCachedEndpoint(CachedApiClient ApiClient, Endpoint<long, TaskTypeJson> Endpoint, TableAccessor<long, TaskTypeJson, TaskTypeStorage> TableAccessor) : base(ApiClient, Endpoint, TableAccessor) {
    }
  }
}
