/*
 * Endpoint for task template list records keyed by long ids; its URIs derive from the task
 * template lists configuration.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Uris;

namespace CYNOVIA.Clio.Http.Operations;

public class TaskTemplateListEndpoint : Endpoint<long, TaskTemplateListJson>
{
    public TaskTemplateListEndpoint(ApiClient Client) : base(Client, DefaultUris())
    {
    }

    private static EndpointUris DefaultUris()
        => EndpointUris.FromDefault(UriConfigurations.TaskTemplateLists);
}
