/*
 * Binds damages, keyed by long ids, to the shared endpoint operations on one URI.
 */
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Operations;

public class DamageEndpoint(ApiClient Client)
    : Endpoint<long, DamageJson>(Client, DefaultUris())
{
    private static EndpointUris DefaultUris() => EndpointUris.FromDefault(UriConfigurations.Damages);
}
