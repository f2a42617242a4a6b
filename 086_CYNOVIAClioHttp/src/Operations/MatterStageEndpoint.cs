/*
 * Endpoint for matter stage records keyed by long ids; its URIs derive from the matter stages URI
 * configuration.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Uris;

namespace CYNOVIA.Clio.Http.Operations;

public class MatterStageEndpoint : Endpoint<long, MatterStageJson>
{
    public MatterStageEndpoint(ApiClient Client) : base(Client, DefaultUris())
    {
    }

    private static EndpointUris DefaultUris()
        => EndpointUris.FromDefault(UriConfigurations.MatterStages);
}
