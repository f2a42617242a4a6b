/*
 * Binds client portals, keyed by long ids, to the shared endpoint operations on one default URI.
 */
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Operations;

public class ClientPortalEndpoint(ApiClient Client)
    : Endpoint<long, ClientPortalJson>(Client, DefaultUris())
{
    private static EndpointUris DefaultUris() => EndpointUris.FromDefault(UriConfigurations.ClientPortals);
}
