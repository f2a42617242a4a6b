using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
namespace CYNOVIA.Clio.Caching {
  /// <summary>
  /// Caches calendar entries; like tags they are keyed by string, so endpoint and table both use
  /// string keys.
  /// </summary>
  public class CalendarEntryCachedEndpoint : CachedEndpoint<string, CalendarEntryJson, CalendarEntryStorage> {
    public CalendarEntryCachedEndpoint(CachedApiClient ApiClient, Endpoint<string, CalendarEntryJson> Endpoint, TableAccessor<string, CalendarEntryJson, CalendarEntryStorage> TableAccessor) : base(ApiClient, Endpoint, TableAccessor) {
    }
  }
}
