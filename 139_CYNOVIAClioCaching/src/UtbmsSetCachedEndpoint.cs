/*
 * Binds CachedEndpoint to long keys, UtbmsSetJson and UtbmsSetStorage; all behavior is inherited,
 * and the constructor passes its three arguments to the base.
 */
using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
namespace CYNOVIA.Clio.Caching {
  public class UtbmsSetCachedEndpoint : CachedEndpoint<long, UtbmsSetJson, UtbmsSetStorage> {
    public UtbmsSetCachedEndpoint(CachedApiClient ApiClient, Endpoint<long, UtbmsSetJson> Endpoint, TableAccessor<long, UtbmsSetJson, UtbmsSetStorage> TableAccessor) : base(ApiClient, Endpoint, TableAccessor) {
    }
  }
}
