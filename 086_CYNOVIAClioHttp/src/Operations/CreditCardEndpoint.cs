/*
 * Binds credit cards, keyed by long ids, to the shared endpoint operations on one URI.
 */
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Operations;

public class CreditCardEndpoint(ApiClient Client)
    : Endpoint<long, CreditCardJson>(Client, DefaultUris())
{
    private static EndpointUris DefaultUris() => EndpointUris.FromDefault(UriConfigurations.CreditCards);
}
