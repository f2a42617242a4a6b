/*
 * Endpoint for practice area records keyed by long ids; its URIs derive from the practice areas
 * URI configuration.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Uris;

namespace CYNOVIA.Clio.Http.Operations;

public class PracticeAreaEndpoint : Endpoint<long, PracticeAreaJson>
{
    public PracticeAreaEndpoint(ApiClient Client) : base(Client, DefaultUris())
    {
    }

    private static EndpointUris DefaultUris()
        => EndpointUris.FromDefault(UriConfigurations.PracticeAreas);
}
