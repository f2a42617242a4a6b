using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
namespace CYNOVIA.Clio.Caching {
  /// <summary>
  /// Caches bank transactions keyed by a long id, with only the shared base operations.
  /// </summary>
  public class BankTransactionCachedEndpoint : CachedEndpoint<long, BankTransactionJson, BankTransactionStorage> {
    public BankTransactionCachedEndpoint(CachedApiClient ApiClient, Endpoint<long, BankTransactionJson> Endpoint, TableAccessor<long, BankTransactionJson, BankTransactionStorage> TableAccessor) : base(ApiClient, Endpoint, TableAccessor) {
    }
  }
}
