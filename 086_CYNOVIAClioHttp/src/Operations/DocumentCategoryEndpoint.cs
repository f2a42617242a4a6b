/*
 * Endpoint for document category records keyed by long ids; its URIs derive from the document
 * categories URI configuration.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Uris;

namespace CYNOVIA.Clio.Http.Operations;

public class DocumentCategoryEndpoint : Endpoint<long, DocumentCategoryJson>
{
    public DocumentCategoryEndpoint(ApiClient Client) : base(Client, DefaultUris())
    {
    }

    private static EndpointUris DefaultUris()
        => EndpointUris.FromDefault(UriConfigurations.DocumentCategories);
}
