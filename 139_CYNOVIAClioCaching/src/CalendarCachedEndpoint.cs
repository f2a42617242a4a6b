using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
namespace CYNOVIA.Clio.Caching {
  /// <summary>
  /// Caches calendars keyed by a long id, with only the shared base operations.
  /// </summary>
  public class CalendarCachedEndpoint : CachedEndpoint<long, CalendarJson, CalendarStorage> {
    public CalendarCachedEndpoint(CachedApiClient ApiClient, Endpoint<long, CalendarJson> Endpoint, TableAccessor<long, CalendarJson, CalendarStorage> TableAccessor) : base(ApiClient, Endpoint, TableAccessor) {
    }
  }
}
