/*
 * Binds custom actions, keyed by long ids, to the shared endpoint operations through their default
 * URI.
 */
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Operations;

public class CustomActionEndpoint(ApiClient Client)
    : Endpoint<long, CustomActionJson>(Client, DefaultUris())
{
    private static EndpointUris DefaultUris() => EndpointUris.FromDefault(UriConfigurations.CustomActions);
}
