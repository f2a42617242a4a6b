/*
 * Endpoint for folder records keyed by long ids; its URIs derive from the folders URI
 * configuration.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Uris;

namespace CYNOVIA.Clio.Http.Operations;

public class FolderEndpoint : Endpoint<long, FolderJson>
{
    public FolderEndpoint(ApiClient Client) : base(Client, DefaultUris())
    {
    }

    private static EndpointUris DefaultUris()
        => EndpointUris.FromDefault(UriConfigurations.Folders);
}
