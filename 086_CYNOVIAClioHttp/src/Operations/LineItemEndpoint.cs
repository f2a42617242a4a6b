/*
 * Endpoint for line item records keyed by long ids; its URIs derive from the line items URI
 * configuration.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Uris;

namespace CYNOVIA.Clio.Http.Operations;

public class LineItemEndpoint : Endpoint<long, LineItemJson>
{
    public LineItemEndpoint(ApiClient Client) : base(Client, DefaultUris())
    {
    }

    private static EndpointUris DefaultUris()
        => EndpointUris.FromDefault(UriConfigurations.LineItems);
}
