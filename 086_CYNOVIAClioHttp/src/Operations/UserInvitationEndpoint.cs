/*
 * Endpoint for user invitation records keyed by long ids; its URIs derive from the user
 * invitations configuration.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Uris;

namespace CYNOVIA.Clio.Http.Operations;

public class UserInvitationEndpoint : Endpoint<long, UserInvitationJson>
{
    public UserInvitationEndpoint(ApiClient Client) : base(Client, DefaultUris())
    {
    }

    private static EndpointUris DefaultUris()
        => EndpointUris.FromDefault(UriConfigurations.UserInvitations);
}
