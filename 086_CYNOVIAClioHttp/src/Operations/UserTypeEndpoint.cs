/*
 * Endpoint for user type records keyed by long ids; its URIs derive from the user types URI
 * configuration.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Uris;

namespace CYNOVIA.Clio.Http.Operations;

public class UserTypeEndpoint : Endpoint<long, UserTypeJson>
{
    public UserTypeEndpoint(ApiClient Client) : base(Client, DefaultUris())
    {
    }

    private static EndpointUris DefaultUris()
        => EndpointUris.FromDefault(UriConfigurations.UserTypes);
}
