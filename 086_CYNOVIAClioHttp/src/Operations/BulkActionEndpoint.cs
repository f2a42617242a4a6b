/*
 * Binds bulk actions, keyed by long ids, to the shared operations on the bulk actions URI.
 */
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Operations;

public class BulkActionEndpoint(ApiClient Client)
    : Endpoint<long, BulkActionJson>(Client, DefaultUris())
{
    private static EndpointUris DefaultUris() => EndpointUris.FromDefault(UriConfigurations.BulkActions);
}
