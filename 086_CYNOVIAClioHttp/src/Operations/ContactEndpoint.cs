/*
 * Binds contacts, keyed by long ids, to the shared endpoint operations through the contacts URI.
 */
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Operations;

public class ContactEndpoint(ApiClient Client)
    : Endpoint<long, ContactJson>(Client, DefaultUris())
{
    private static EndpointUris DefaultUris() => EndpointUris.FromDefault(UriConfigurations.Contacts);
}
