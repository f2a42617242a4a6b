/*
 * Specializes CachedEndpoint for long keys with TaskCalendarJson and TaskCalendarStorage; all
 * behavior is inherited, and the constructor passes the client, endpoint and accessor on.
 */
using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
namespace CYNOVIA.Clio.Caching {
  public class TaskCalendarCachedEndpoint : CachedEndpoint<long, TaskCalendarJson, TaskCalendarStorage> {
    public TaskCalendarCachedEndpoint(CachedApiClient ApiClient, Endpoint<long, TaskCalendarJson> Endpoint, TableAccessor<long, TaskCalendarJson, TaskCalendarStorage> TableAccessor) : base(ApiClient, Endpoint, TableAccessor) {
    }
  }
}
