/*
 * Specializes CachedEndpoint for long keys with UserRoleJson and UserRoleStorage; the constructor
 * only passes its API client, endpoint and table accessor to the base.
 */
using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
namespace CYNOVIA.Clio.Caching {
  public class UserRoleCachedEndpoint : CachedEndpoint<long, UserRoleJson, UserRoleStorage> {
    public UserRoleCachedEndpoint(CachedApiClient ApiClient, Endpoint<long, UserRoleJson> Endpoint, TableAccessor<long, UserRoleJson, UserRoleStorage> TableAccessor) : base(ApiClient, Endpoint, TableAccessor) {
    }
  }
}
