/*
 * Endpoint for webhook records keyed by long ids; its URIs derive from the webhooks URI
 * configuration.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Uris;

namespace CYNOVIA.Clio.Http.Operations;

public class WebHookEndpoint : Endpoint<long, WebHookJson>
{
    public WebHookEndpoint(ApiClient Client) : base(Client, DefaultUris())
    {
    }

    private static EndpointUris DefaultUris()
        => EndpointUris.FromDefault(UriConfigurations.WebHooks);
}
