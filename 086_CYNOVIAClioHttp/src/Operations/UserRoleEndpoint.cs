/*
 * Endpoint for user role records keyed by long ids; its URIs derive from the user roles URI
 * configuration.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Uris;

namespace CYNOVIA.Clio.Http.Operations;

public class UserRoleEndpoint : Endpoint<long, UserRoleJson>
{
    public UserRoleEndpoint(ApiClient Client) : base(Client, DefaultUris())
    {
    }

    private static EndpointUris DefaultUris()
        => EndpointUris.FromDefault(UriConfigurations.UserRoles);
}
