/*
 * Binds a long-keyed ActivityDescriptionJson endpoint to the given client, using the default URIs
 * from the ActivityDescriptions configuration.
 */
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Operations;

public class ActivityDescriptionEndpoint : Endpoint<long, ActivityDescriptionJson>
{
    public ActivityDescriptionEndpoint(ApiClient Client) : base(Client, ActivityDescriptionEndpoint.DefaultUris())
    {
    }

    private static EndpointUris DefaultUris()
    {
        return EndpointUris.FromDefault(UriConfigurations.ActivityDescriptions);
    }
}
