/*
 * Endpoint for document comment records keyed by long ids; its URIs derive from the document
 * comments URI configuration.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Uris;

namespace CYNOVIA.Clio.Http.Operations;

public class DocumentCommentEndpoint : Endpoint<long, DocumentCommentJson>
{
    public DocumentCommentEndpoint(ApiClient Client) : base(Client, DefaultUris())
    {
    }

    private static EndpointUris DefaultUris()
        => EndpointUris.FromDefault(UriConfigurations.DocumentComments);
}
