/*
 * Wraps one document download as a request object: the constructor records the document id, the
 * optional version id and the concrete document endpoint, and InvokeAsync hands them to the
 * endpoint's DownloadItem operation and returns the resulting stream without reading the cached
 * table.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Mapping;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace CYNOVIA.Clio.Caching.Operations;

public class DownloadDocumentCachedRequest : CachedRequest<long, DocumentJson, DocumentStorage>,
    IRequest<Stream>
{
    protected long DocumentId { get; private set; }

    /// <summary>
    /// Forwarded unchanged to DownloadItem, null included.
    /// </summary>
    protected long? DocumentVersionId { get; private set; }

    protected DocumentEndpoint DocumentEndpoint { get; private set; }

    public DownloadDocumentCachedRequest(
        long DocumentId,
        long? DocumentVersionId,
        DocumentCachedEndpoint CachedEndpoint,
        DocumentEndpoint Endpoint,
        TableAccessor<long, DocumentJson, DocumentStorage> Table
    ) : base(CachedEndpoint, Endpoint, Table)
    {
        this.DocumentId = DocumentId;
        this.DocumentVersionId = DocumentVersionId;
        // Kept as the concrete DocumentEndpoint type because InvokeAsync needs its DownloadItem
        // operation.
        DocumentEndpoint = Endpoint;
    }

    /// <summary>
    /// Downloads the document as a stream.
    /// </summary>
    public async Task<Stream> InvokeAsync(CancellationToken Token = default) =>
        await DocumentEndpoint.DownloadItem.WithId(
            DocumentId: DocumentId,
            DocumentVersionId: DocumentVersionId).AsStreamAsync(Token: Token);
}
