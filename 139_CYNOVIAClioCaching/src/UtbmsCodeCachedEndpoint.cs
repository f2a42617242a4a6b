/*
 * Specializes CachedEndpoint for long keys with UtbmsCodeJson and UtbmsCodeStorage; no members are
 * added, and the constructor forwards the client, endpoint and accessor unchanged.
 */
using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
namespace CYNOVIA.Clio.Caching {
  public class UtbmsCodeCachedEndpoint : CachedEndpoint<long, UtbmsCodeJson, UtbmsCodeStorage> {
    public UtbmsCodeCachedEndpoint(CachedApiClient ApiClient, Endpoint<long, UtbmsCodeJson> Endpoint, TableAccessor<long, UtbmsCodeJson, UtbmsCodeStorage> TableAccessor) : base(ApiClient, Endpoint, TableAccessor) {
    }
  }
}
