/*
 * Specializes CachedEndpoint for long-keyed UserJson and UserStorage and adds GetCurrentUser and
 * SetUserStatus operations, each built from this instance, the endpoint and the shared table
 * accessor.
 */
using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
namespace CYNOVIA.Clio.Caching {
  public class UserCachedEndpoint : CachedEndpoint<long, UserJson, UserStorage> {
    public GetCurrentUserCachedOperation GetCurrentUser { get; private set; }

    public SetUserStatusCachedOperation SetUserStatus { get; private set; }

    /// <summary>
    /// Takes the concrete UserEndpoint so both operations receive that type; they are assigned
    /// after the base constructor runs, and their private setters keep them fixed afterwards.
    /// </summary>
    public UserCachedEndpoint(CachedApiClient ApiClient, UserEndpoint Endpoint, TableAccessor<long, UserJson, UserStorage> TableAccessor) : base(ApiClient, Endpoint, TableAccessor) {
      this.GetCurrentUser = new GetCurrentUserCachedOperation(this, Endpoint, TableAccessor);
      this.SetUserStatus = new SetUserStatusCachedOperation(this, Endpoint, TableAccessor);
    }
  }
}
