/*
 * Specializes CachedEndpoint for long keys with GroupJson and GroupStorage; the constructor only
 * forwards its three arguments to the base.
 */
using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
namespace CYNOVIA.Clio.Caching {
  public class GroupCachedEndpoint : CachedEndpoint<long, GroupJson, GroupStorage> {
    public GroupCachedEndpoint(CachedApiClient ApiClient, Endpoint<long, GroupJson> Endpoint, TableAccessor<long, GroupJson, GroupStorage> TableAccessor) : base(ApiClient, Endpoint, TableAccessor) {
    }
  }
}
