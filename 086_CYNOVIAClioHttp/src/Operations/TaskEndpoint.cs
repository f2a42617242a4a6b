/*
 * Endpoint for task records keyed by long ids; its URIs derive from the tasks URI configuration.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Uris;

namespace CYNOVIA.Clio.Http.Operations;

public class TaskEndpoint : Endpoint<long, TaskJson>
{
    public TaskEndpoint(ApiClient Client) : base(Client, DefaultUris())
    {
    }

    private static EndpointUris DefaultUris()
        => EndpointUris.FromDefault(UriConfigurations.Tasks);
}
