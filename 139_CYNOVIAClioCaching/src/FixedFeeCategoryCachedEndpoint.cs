/*
 * Binds CachedEndpoint to long keys, FixedFeeCategoryJson and FixedFeeCategoryStorage; every
 * member is inherited, and the constructor hands its three arguments to the base.
 */
using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
namespace CYNOVIA.Clio.Caching {
  public class FixedFeeCategoryCachedEndpoint : CachedEndpoint<long, FixedFeeCategoryJson, FixedFeeCategoryStorage> {
    public FixedFeeCategoryCachedEndpoint(CachedApiClient ApiClient, Endpoint<long, FixedFeeCategoryJson> Endpoint, TableAccessor<long, FixedFeeCategoryJson, FixedFeeCategoryStorage> TableAccessor) : base(ApiClient, Endpoint, TableAccessor) {
    }
  }
}
