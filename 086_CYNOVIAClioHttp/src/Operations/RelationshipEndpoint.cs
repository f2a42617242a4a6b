/*
 * Endpoint for relationship records keyed by long ids; its URIs derive from the relationships URI
 * configuration.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Uris;

namespace CYNOVIA.Clio.Http.Operations;

public class RelationshipEndpoint : Endpoint<long, RelationshipJson>
{
    public RelationshipEndpoint(ApiClient Client) : base(Client, DefaultUris())
    {
    }

    private static EndpointUris DefaultUris()
        => EndpointUris.FromDefault(UriConfigurations.Relationships);
}
