/*
 * Binds CachedEndpoint to long keys, ReminderJson and ReminderStorage; no members are added, and
 * the constructor passes its three arguments through.
 */
using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
namespace CYNOVIA.Clio.Caching {
  public class ReminderCachedEndpoint : CachedEndpoint<long, ReminderJson, ReminderStorage> {
    public ReminderCachedEndpoint(CachedApiClient ApiClient, Endpoint<long, ReminderJson> Endpoint, TableAccessor<long, ReminderJson, ReminderStorage> TableAccessor) : base(ApiClient, Endpoint, TableAccessor) {
    }
  }
}
