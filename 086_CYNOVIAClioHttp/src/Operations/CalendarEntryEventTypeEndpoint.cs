/*
 * Binds calendar entry event types, keyed by long ids, to the shared operations through their
 * default URI.
 */
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Operations;

public class CalendarEntryEventTypeEndpoint(ApiClient Client)
    : Endpoint<long, CalendarEntryEventTypeJson>(Client, DefaultUris())
{
    private static EndpointUris DefaultUris() => EndpointUris.FromDefault(UriConfigurations.CalendarEntryEventTypes);
}
