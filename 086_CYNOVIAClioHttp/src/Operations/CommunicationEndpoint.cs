/*
 * Binds communications, keyed by long ids, to the shared endpoint operations through their default
 * URI.
 */
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Operations;

public class CommunicationEndpoint(ApiClient Client)
    : Endpoint<long, CommunicationJson>(Client, DefaultUris())
{
    private static EndpointUris DefaultUris() => EndpointUris.FromDefault(UriConfigurations.Communications);
}
