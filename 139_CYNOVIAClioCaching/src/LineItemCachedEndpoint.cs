/*
 * Binds CachedEndpoint to long keys, LineItemJson and LineItemStorage; all behavior is inherited,
 * and the constructor passes its three arguments through.
 */
using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
namespace CYNOVIA.Clio.Caching {
  public class LineItemCachedEndpoint : CachedEndpoint<long, LineItemJson, LineItemStorage> {
    public LineItemCachedEndpoint(CachedApiClient ApiClient, Endpoint<long, LineItemJson> Endpoint, TableAccessor<long, LineItemJson, LineItemStorage> TableAccessor) : base(ApiClient, Endpoint, TableAccessor) {
    }
  }
}
