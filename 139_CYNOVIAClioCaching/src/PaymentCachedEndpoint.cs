/*
 * Specializes CachedEndpoint for long keys with PaymentJson and PaymentStorage; it adds nothing,
 * and the constructor passes its three arguments straight to the base.
 */
using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
namespace CYNOVIA.Clio.Caching {
  public class PaymentCachedEndpoint : CachedEndpoint<long, PaymentJson, PaymentStorage> {
    public PaymentCachedEndpoint(CachedApiClient ApiClient, Endpoint<long, PaymentJson> Endpoint, TableAccessor<long, PaymentJson, PaymentStorage> TableAccessor) : base(ApiClient, Endpoint, TableAccessor) {
    }
  }
}
