/*
 * Endpoint for UTBMS set records keyed by long ids; its URIs derive from the UTBMS sets URI
 * configuration.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Uris;

namespace CYNOVIA.Clio.Http.Operations;

public class UtbmsSetEndpoint : Endpoint<long, UtbmsSetJson>
{
    public UtbmsSetEndpoint(ApiClient Client) : base(Client, DefaultUris())
    {
    }

    private static EndpointUris DefaultUris()
        => EndpointUris.FromDefault(UriConfigurations.UtbmsSets);
}
