/*
 * Binds CachedEndpoint to long keys, TimelineEventJson and TimelineEventStorage; all behavior is
 * inherited, and the constructor passes the API client, endpoint and table accessor through.
 */
using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
namespace CYNOVIA.Clio.Caching {
  public class TimelineEventCachedEndpoint : CachedEndpoint<long, TimelineEventJson, TimelineEventStorage> {
    public TimelineEventCachedEndpoint(CachedApiClient ApiClient, Endpoint<long, TimelineEventJson> Endpoint, TableAccessor<long, TimelineEventJson, TimelineEventStorage> TableAccessor) : base(ApiClient, Endpoint, TableAccessor) {
    }
  }
}
