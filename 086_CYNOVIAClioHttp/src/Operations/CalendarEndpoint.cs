/*
 * Binds calendars, keyed by long ids, to the shared endpoint operations through the calendars URI.
 */
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Operations;

public class CalendarEndpoint(ApiClient Client)
    : Endpoint<long, CalendarJson>(Client, DefaultUris())
{
    private static EndpointUris DefaultUris() => EndpointUris.FromDefault(UriConfigurations.Calendars);
}
