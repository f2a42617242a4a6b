/*
 * Endpoint for timeline event records keyed by long ids; its URIs derive from the timeline events
 * URI configuration.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Uris;

namespace CYNOVIA.Clio.Http.Operations;

public class TimelineEventEndpoint : Endpoint<long, TimelineEventJson>
{
    public TimelineEventEndpoint(ApiClient Client) : base(Client, DefaultUris())
    {
    }

    private static EndpointUris DefaultUris()
        => EndpointUris.FromDefault(UriConfigurations.TimelineEvents);
}
