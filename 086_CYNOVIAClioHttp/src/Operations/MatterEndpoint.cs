/*
 * Endpoint for matter records keyed by long ids; its URIs derive from the matters URI
 * configuration.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Uris;

namespace CYNOVIA.Clio.Http.Operations;

public class MatterEndpoint : Endpoint<long, MatterJson>
{
    public MatterEndpoint(ApiClient Client) : base(Client, DefaultUris())
    {
    }

    private static EndpointUris DefaultUris()
        => EndpointUris.FromDefault(UriConfigurations.Matters);
}
