using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
namespace CYNOVIA.Clio.Caching {
  /// <summary>
  /// Caches credit memos keyed by a long id, with only the shared base operations.
  /// </summary>
  public class CreditMemoCachedEndpoint : CachedEndpoint<long, CreditMemoJson, CreditMemoStorage> {
    public CreditMemoCachedEndpoint(CachedApiClient ApiClient, Endpoint<long, CreditMemoJson> Endpoint, TableAccessor<long, CreditMemoJson, CreditMemoStorage> TableAccessor) : base(ApiClient, Endpoint, TableAccessor) {
    }
  }
}
