/*
 * Endpoint for payment records keyed by long ids; its URIs derive from the payments URI
 * configuration.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Uris;

namespace CYNOVIA.Clio.Http.Operations;

public class PaymentEndpoint : Endpoint<long, PaymentJson>
{
    public PaymentEndpoint(ApiClient Client) : base(Client, DefaultUris())
    {
    }

    private static EndpointUris DefaultUris()
        => EndpointUris.FromDefault(UriConfigurations.Payments);
}
