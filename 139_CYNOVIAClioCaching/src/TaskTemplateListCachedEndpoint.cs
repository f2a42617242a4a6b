/*
 * Specializes CachedEndpoint for long keys with TaskTemplateListJson and TaskTemplateListStorage;
 * every member is inherited, and the constructor passes its three arguments to the base unchanged.
 */
using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
namespace CYNOVIA.Clio.Caching {
  public class TaskTemplateListCachedEndpoint : CachedEndpoint<long, TaskTemplateListJson, TaskTemplateListStorage> {
    public TaskTemplateListCachedEndpoint(CachedApiClient ApiClient, Endpoint<long, TaskTemplateListJson> Endpoint, TableAccessor<long, TaskTemplateListJson, TaskTemplateListStorage> TableAccessor) : base(ApiClient, Endpoint, TableAccessor) {
    }
  }
}
