/*
 * Binds CachedEndpoint to long keys, UserTypeJson and UserTypeStorage; every member is inherited,
 * and the constructor hands its three arguments to the base.
 */
using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
namespace CYNOVIA.Clio.Caching {
  public class UserTypeCachedEndpoint : CachedEndpoint<long, UserTypeJson, UserTypeStorage> {
    public UserTypeCachedEndpoint(CachedApiClient ApiClient, Endpoint<long, UserTypeJson> Endpoint, TableAccessor<long, UserTypeJson, UserTypeStorage> TableAccessor) : base(ApiClient, Endpoint, TableAccessor) {
    }
  }
}
