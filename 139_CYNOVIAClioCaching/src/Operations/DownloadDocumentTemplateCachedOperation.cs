/*
 * Downloads a document template in two steps: the operation object holds the cached and concrete
 * template endpoints plus the table, and WithId packages them with a template id into a request.
 * Calling InvokeAsync on that request passes the id to the template endpoint's DownloadItem
 * operation and returns the body as a stream; the table travels through both constructors, but the
 * download itself reads nothing from it.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Mapping;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace CYNOVIA.Clio.Caching.Operations;

public class DownloadDocumentTemplateCachedOperation : CachedOperation<long, DocumentTemplateJson, DocumentTemplateStorage>
{
    protected DocumentTemplateCachedEndpoint DocumentTemplateCachedEndpoint { get; private set; }

    protected DocumentTemplateEndpoint DocumentTemplateEndpoint { get; private set; }

    public DownloadDocumentTemplateCachedOperation(
        DocumentTemplateCachedEndpoint CachedEndpoint,
        DocumentTemplateEndpoint Endpoint,
        TableAccessor<long, DocumentTemplateJson, DocumentTemplateStorage> Table
    ) : base(CachedEndpoint, Endpoint, Table)
    {
        // Both endpoints are stored under their concrete template types so WithId can pass them on
        // to the request constructor, which accepts only those types.
        this.DocumentTemplateCachedEndpoint = CachedEndpoint;
        DocumentTemplateEndpoint = Endpoint;
    }

    /// <summary>
    /// Downloads DocumentTemplate with given Id.
    /// </summary>
    public DownloadDocumentTemplateCachedRequest WithId(long DocumentTemplateId) =>
        new DownloadDocumentTemplateCachedRequest(DocumentTemplateId, this.DocumentTemplateCachedEndpoint, DocumentTemplateEndpoint, Table);
}

public class DownloadDocumentTemplateCachedRequest : CachedRequest<long, DocumentTemplateJson, DocumentTemplateStorage>,
    IRequest<Stream>
{
    protected long DocumentTemplateId { get; private set; }

    protected DocumentTemplateEndpoint DocumentTemplateEndpoint { get; private set; }

    public DownloadDocumentTemplateCachedRequest(
        long DocumentTemplateId,
        DocumentTemplateCachedEndpoint CachedEndpoint,
        DocumentTemplateEndpoint Endpoint,
        TableAccessor<long, DocumentTemplateJson, DocumentTemplateStorage> Table
    ) : base(CachedEndpoint, Endpoint, Table)
    {
        this.DocumentTemplateId = DocumentTemplateId;
        // Stored under the concrete type so InvokeAsync can reach DownloadItem.
        DocumentTemplateEndpoint = Endpoint;
    }

    /// <summary>
    /// Downloads the document template as a stream.
    /// </summary>
    public async Task<Stream> InvokeAsync(CancellationToken Token = default) =>
        await DocumentTemplateEndpoint.DownloadItem.WithId(
            DocumentTemplateId: DocumentTemplateId).AsStreamAsync(Token: Token);
}
