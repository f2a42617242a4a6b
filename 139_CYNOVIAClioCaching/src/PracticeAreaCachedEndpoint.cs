/*
 * Binds CachedEndpoint to long keys, PracticeAreaJson and PracticeAreaStorage; all behavior is
 * inherited, and the constructor forwards the client, endpoint and accessor unchanged.
 */
using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
namespace CYNOVIA.Clio.Caching {
  public class PracticeAreaCachedEndpoint : CachedEndpoint<long, PracticeAreaJson, PracticeAreaStorage> {
    public PracticeAreaCachedEndpoint(CachedApiClient ApiClient, Endpoint<long, PracticeAreaJson> Endpoint, TableAccessor<long, PracticeAreaJson, PracticeAreaStorage> TableAccessor) : base(ApiClient, Endpoint, TableAccessor) {
    }
  }
}
