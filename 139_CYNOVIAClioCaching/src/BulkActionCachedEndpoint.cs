using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
namespace CYNOVIA.Clio.Caching {
  /// <summary>
  /// Caches bulk actions keyed by a long id, with only the shared base operations.
  /// </summary>
  public class BulkActionCachedEndpoint : CachedEndpoint<long, BulkActionJson, BulkActionStorage> {
    public BulkActionCachedEndpoint(CachedApiClient ApiClient, Endpoint<long, BulkActionJson> Endpoint, TableAccessor<long, BulkActionJson, BulkActionStorage> TableAccessor) : base(ApiClient, Endpoint, TableAccessor) {
    }
  }
}
