using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
namespace CYNOVIA.Clio.Caching {
  /// <summary>
  /// Caches currencies keyed by a long id, with only the shared base operations.
  /// </summary>
  public class CurrencyCachedEndpoint : CachedEndpoint<long, CurrencyJson, CurrencyStorage> {
    public CurrencyCachedEndpoint(CachedApiClient ApiClient, Endpoint<long, CurrencyJson> Endpoint, TableAccessor<long, CurrencyJson, CurrencyStorage> TableAccessor) : base(ApiClient, Endpoint, TableAccessor) {
    }
  }
}
