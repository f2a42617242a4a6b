/*
 * Calendar entries use string keys, unlike the long-keyed endpoints, with every operation on one
 * URI.
 */
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Operations;

public class CalendarEntryEndpoint(ApiClient Client)
    : Endpoint<string, CalendarEntryJson>(Client, DefaultUris())
{
    private static EndpointUris DefaultUris() => EndpointUris.FromDefault(UriConfigurations.CalendarEntries);
}
