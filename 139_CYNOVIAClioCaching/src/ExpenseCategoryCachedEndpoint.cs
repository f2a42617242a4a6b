/*
 * Specializes CachedEndpoint for long keys with ExpenseCategoryJson and ExpenseCategoryStorage;
 * nothing is added beyond a constructor forwarding its three arguments to the base.
 */
using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
namespace CYNOVIA.Clio.Caching {
  public class ExpenseCategoryCachedEndpoint : CachedEndpoint<long, ExpenseCategoryJson, ExpenseCategoryStorage> {
    public ExpenseCategoryCachedEndpoint(CachedApiClient ApiClient, Endpoint<long, ExpenseCategoryJson> Endpoint, TableAccessor<long, ExpenseCategoryJson, ExpenseCategoryStorage> TableAccessor) : base(ApiClient, Endpoint, TableAccessor) {
    }
  }
}
