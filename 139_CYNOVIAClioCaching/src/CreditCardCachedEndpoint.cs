using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
namespace CYNOVIA.Clio.Caching {
  /// <summary>
  /// Caches credit cards keyed by a long id, with only the shared base operations.
  /// </summary>
  public class CreditCardCachedEndpoint : CachedEndpoint<long, CreditCardJson, CreditCardStorage> {
    public CreditCardCachedEndpoint(CachedApiClient ApiClient, Endpoint<long, CreditCardJson> Endpoint, TableAccessor<long, CreditCardJson, CreditCardStorage> TableAccessor) : base(ApiClient, Endpoint, TableAccessor) {
    }
  }
}
