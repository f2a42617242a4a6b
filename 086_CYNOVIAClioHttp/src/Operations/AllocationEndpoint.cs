/*
 * Binds a long-keyed AllocationJson endpoint to the given client, using the default URIs from the
 * Allocations configuration.
 */
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Operations;

public class AllocationEndpoint : Endpoint<long, AllocationJson>
{
    public AllocationEndpoint(ApiClient Client) : base(Client, AllocationEndpoint.DefaultUris())
    {
    }

    private static EndpointUris DefaultUris()
    {
        return EndpointUris.FromDefault(UriConfigurations.Allocations);
    }
}
