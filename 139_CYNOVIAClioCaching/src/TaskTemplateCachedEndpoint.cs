/*
 * Binds CachedEndpoint to long keys, TaskTemplateJson and TaskTemplateStorage; nothing is added
 * beyond a constructor forwarding its API client, endpoint and table accessor.
 */
using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
namespace CYNOVIA.Clio.Caching {
  public class TaskTemplateCachedEndpoint : CachedEndpoint<long, TaskTemplateJson, TaskTemplateStorage> {
    public TaskTemplateCachedEndpoint(CachedApiClient ApiClient, Endpoint<long, TaskTemplateJson> Endpoint, TableAccessor<long, TaskTemplateJson, TaskTemplateStorage> TableAccessor) : base(ApiClient, Endpoint, TableAccessor) {
    }
  }
}
