/*
 * Binds a long-keyed ActivityRateJson endpoint to the given client, using the default URIs from
 * the ActivityRates configuration.
 */
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Operations;

public class ActivityRateEndpoint : Endpoint<long, ActivityRateJson>
{
    public ActivityRateEndpoint(ApiClient Client) : base(Client, ActivityRateEndpoint.DefaultUris())
    {
    }

    private static EndpointUris DefaultUris()
    {
        return EndpointUris.FromDefault(UriConfigurations.ActivityRates);
    }
}
