/*
 * Endpoint for task calendar records keyed by long ids; its URIs derive from the task calendars
 * URI configuration.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Uris;

namespace CYNOVIA.Clio.Http.Operations;

public class TaskCalendarEndpoint : Endpoint<long, TaskCalendarJson>
{
    public TaskCalendarEndpoint(ApiClient Client) : base(Client, DefaultUris())
    {
    }

    private static EndpointUris DefaultUris()
        => EndpointUris.FromDefault(UriConfigurations.TaskCalendars);
}
