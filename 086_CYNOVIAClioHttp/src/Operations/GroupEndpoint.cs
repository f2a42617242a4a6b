/*
 * Endpoint for group records keyed by long ids; its URIs derive from the groups URI configuration.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Uris;

namespace CYNOVIA.Clio.Http.Operations;

public class GroupEndpoint : Endpoint<long, GroupJson>
{
    public GroupEndpoint(ApiClient Client) : base(Client, DefaultUris())
    {
    }

    private static EndpointUris DefaultUris()
        => EndpointUris.FromDefault(UriConfigurations.Groups);
}
