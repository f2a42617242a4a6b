/*
 * Endpoint for text snippet records keyed by long ids; its URIs derive from the text snippets URI
 * configuration.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Uris;

namespace CYNOVIA.Clio.Http.Operations;

public class TextSnippetEndpoint : Endpoint<long, TextSnippetJson>
{
    public TextSnippetEndpoint(ApiClient Client) : base(Client, DefaultUris())
    {
    }

    private static EndpointUris DefaultUris()
        => EndpointUris.FromDefault(UriConfigurations.TextSnippets);
}
