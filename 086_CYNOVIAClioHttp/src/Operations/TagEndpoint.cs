/*
 * Endpoint for tag records keyed by string rather than long ids, with URIs from the tags
 * configuration.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Uris;

namespace CYNOVIA.Clio.Http.Operations;

public class TagEndpoint : Endpoint<string, TagJson>
{
    public TagEndpoint(ApiClient Client) : base(Client, DefaultUris())
    {
    }

    private static EndpointUris DefaultUris()
        => EndpointUris.FromDefault(UriConfigurations.Tags);
}
