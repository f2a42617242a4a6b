/*
 * Endpoint for document automation records keyed by long ids; all of its URIs derive from the
 * document automations URI configuration.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Uris;

namespace CYNOVIA.Clio.Http.Operations;

public class DocumentAutomationEndpoint : Endpoint<long, DocumentAutomationJson>
{
    public DocumentAutomationEndpoint(ApiClient Client) : base(Client, DefaultUris())
    {
    }

    private static EndpointUris DefaultUris()
        => EndpointUris.FromDefault(UriConfigurations.DocumentAutomations);
}
