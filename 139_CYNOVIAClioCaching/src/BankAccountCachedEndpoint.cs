using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
namespace CYNOVIA.Clio.Caching {
  /// <summary>
  /// Caches bank accounts keyed by a long id, with only the shared base operations.
  /// </summary>
  public class BankAccountCachedEndpoint : CachedEndpoint<long, BankAccountJson, BankAccountStorage> {
    public BankAccountCachedEndpoint(CachedApiClient ApiClient, Endpoint<long, BankAccountJson> Endpoint, TableAccessor<long, BankAccountJson, BankAccountStorage> TableAccessor) : base(ApiClient, Endpoint, TableAccessor) {
    }
  }
}
