/*
 * Binds bill themes, keyed by long ids, to the shared endpoint operations through one default URI.
 */
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Operations;

public class BillThemeEndpoint(ApiClient Client)
    : Endpoint<long, BillThemeJson>(Client, DefaultUris())
{
    private static EndpointUris DefaultUris() => EndpointUris.FromDefault(UriConfigurations.BillThemes);
}
