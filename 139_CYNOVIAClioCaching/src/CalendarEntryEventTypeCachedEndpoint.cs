using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
namespace CYNOVIA.Clio.Caching {
  /// <summary>
  /// Caches calendar entry event types keyed by a long id, with only the shared base operations.
  /// </summary>
  public class CalendarEntryEventTypeCachedEndpoint : CachedEndpoint<long, CalendarEntryEventTypeJson, CalendarEntryEventTypeStorage> {
    public CalendarEntryEventTypeCachedEndpoint(CachedApiClient ApiClient, Endpoint<long, CalendarEntryEventTypeJson> Endpoint, TableAccessor<long, CalendarEntryEventTypeJson, CalendarEntryEventTypeStorage> TableAccessor) : base(ApiClient, Endpoint, TableAccessor) {
    }
  }
}
