/*
 * Binds conversations, keyed by long ids, to the shared endpoint operations through their default
 * URI.
 */
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Operations;

public class ConversationEndpoint(ApiClient Client)
    : Endpoint<long, ConversationJson>(Client, DefaultUris())
{
    private static EndpointUris DefaultUris() => EndpointUris.FromDefault(UriConfigurations.Conversations);
}
