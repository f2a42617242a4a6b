/*
 * Endpoint for UTBMS code records keyed by long ids; its URIs derive from the UTBMS codes URI
 * configuration.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Uris;

namespace CYNOVIA.Clio.Http.Operations;

public class UtbmsCodeEndpoint : Endpoint<long, UtbmsCodeJson>
{
    public UtbmsCodeEndpoint(ApiClient Client) : base(Client, DefaultUris())
    {
    }

    private static EndpointUris DefaultUris()
        => EndpointUris.FromDefault(UriConfigurations.UtbmsCodes);
}
