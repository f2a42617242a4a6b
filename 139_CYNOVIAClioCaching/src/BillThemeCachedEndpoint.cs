using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
namespace CYNOVIA.Clio.Caching {
  /// <summary>
  /// Caches bill themes keyed by a long id, with only the shared base operations.
  /// </summary>
  public class BillThemeCachedEndpoint : CachedEndpoint<long, BillThemeJson, BillThemeStorage> {
    public BillThemeCachedEndpoint(CachedApiClient ApiClient, Endpoint<long, BillThemeJson> Endpoint, TableAccessor<long, BillThemeJson, BillThemeStorage> TableAccessor) : base(ApiClient, Endpoint, TableAccessor) {
    }
  }
}
