/*
 * Binds a long-keyed ActivityJson endpoint to the given client, using the default URIs from the
 * Activities configuration.
 */
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Operations;

public class ActivityEndpoint : Endpoint<long, ActivityJson>
{
    public ActivityEndpoint(ApiClient Client) : base(Client, ActivityEndpoint.DefaultUris())
    {
    }

    private static EndpointUris DefaultUris()
    {
        return EndpointUris.FromDefault(UriConfigurations.Activities);
    }
}
