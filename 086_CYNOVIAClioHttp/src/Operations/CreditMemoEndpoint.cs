/*
 * Binds credit memos, keyed by long ids, to the shared endpoint operations on one URI.
 */
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Operations;

public class CreditMemoEndpoint(ApiClient Client)
    : Endpoint<long, CreditMemoJson>(Client, DefaultUris())
{
    private static EndpointUris DefaultUris() => EndpointUris.FromDefault(UriConfigurations.CreditMemos);
}
