/*
 * Binds currencies, keyed by long ids, to the shared endpoint operations on one URI.
 */
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Operations;

public class CurrencyEndpoint(ApiClient Client)
    : Endpoint<long, CurrencyJson>(Client, DefaultUris())
{
    private static EndpointUris DefaultUris() => EndpointUris.FromDefault(UriConfigurations.Currencies);
}
