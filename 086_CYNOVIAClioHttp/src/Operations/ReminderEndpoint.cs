/*
 * Endpoint for reminder records keyed by long ids; its URIs derive from the reminders URI
 * configuration.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Uris;

namespace CYNOVIA.Clio.Http.Operations;

public class ReminderEndpoint : Endpoint<long, ReminderJson>
{
    public ReminderEndpoint(ApiClient Client) : base(Client, DefaultUris())
    {
    }

    private static EndpointUris DefaultUris()
        => EndpointUris.FromDefault(UriConfigurations.Reminders);
}
