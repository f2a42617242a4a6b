/*
 * Specializes CachedEndpoint for long keys with DamageJson and DamageStorage; all behavior comes
 * from the base, which receives the three constructor arguments unchanged.
 */
using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
namespace CYNOVIA.Clio.Caching {
  public class DamageCachedEndpoint : CachedEndpoint<long, DamageJson, DamageStorage> {
    public DamageCachedEndpoint(CachedApiClient ApiClient, Endpoint<long, DamageJson> Endpoint, TableAccessor<long, DamageJson, DamageStorage> TableAccessor) : base(ApiClient, Endpoint, TableAccessor) {
    }
  }
}
