/*
 * Endpoint for task template records keyed by long ids; its URIs derive from the task templates
 * URI configuration.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Uris;

namespace CYNOVIA.Clio.Http.Operations;

public class TaskTemplateEndpoint : Endpoint<long, TaskTemplateJson>
{
    public TaskTemplateEndpoint(ApiClient Client) : base(Client, DefaultUris())
    {
    }

    private static EndpointUris DefaultUris()
        => EndpointUris.FromDefault(UriConfigurations.TaskTemplates);
}
