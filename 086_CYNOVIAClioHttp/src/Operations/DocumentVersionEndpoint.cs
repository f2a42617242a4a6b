/*
 * Endpoint for the versions of one document. The document id is fixed at construction, used to
 * build the URI set, and kept for subclasses.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Uris;

namespace CYNOVIA.Clio.Http.Operations;

public class DocumentVersionEndpoint : Endpoint<long, DocumentVersionJson>
{
    protected long DocumentId { get; }

    public DocumentVersionEndpoint(long DocumentId, ApiClient Client) : base(Client, DefaultUris(DocumentId))
    {
        this.DocumentId = DocumentId;
    }

    private static EndpointUris DefaultUris(long DocumentId)
        => EndpointUris.FromDefault(UriConfigurations.DocumentVersions(DocumentId));
}
