/*
 * Binds CachedEndpoint to long keys, UserInvitationJson and UserInvitationStorage; nothing is
 * added, and the constructor forwards its three arguments to the base unchanged.
 */
using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
namespace CYNOVIA.Clio.Caching {
  public class UserInvitationCachedEndpoint : CachedEndpoint<long, UserInvitationJson, UserInvitationStorage> {
    public UserInvitationCachedEndpoint(CachedApiClient ApiClient, Endpoint<long, UserInvitationJson> Endpoint, TableAccessor<long, UserInvitationJson, UserInvitationStorage> TableAccessor) : base(ApiClient, Endpoint, TableAccessor) {
    }
  }
}
