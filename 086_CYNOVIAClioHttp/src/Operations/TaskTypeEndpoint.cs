/*
 * Endpoint for task type records keyed by long ids; its URIs derive from the task types URI
 * configuration.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Uris;

namespace CYNOVIA.Clio.Http.Operations;

public class TaskTypeEndpoint : Endpoint<long, TaskTypeJson>
{
    public TaskTypeEndpoint(ApiClient Client) : base(Client, DefaultUris())
    {
    }

    private static EndpointUris DefaultUris()
        => EndpointUris.FromDefault(UriConfigurations.TaskTypes);
}
