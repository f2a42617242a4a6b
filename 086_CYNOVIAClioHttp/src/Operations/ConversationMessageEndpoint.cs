/*
 * Binds conversation messages, keyed by long ids, to the shared operations on the flat
 * conversation messages URI.
 */
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Operations;

public class ConversationMessageEndpoint(ApiClient Client)
    : Endpoint<long, ConversationMessageJson>(Client, DefaultUris())
{
    private static EndpointUris DefaultUris() => 
        EndpointUris.FromDefault(UriConfigurations.ConversationMessages);
}
