/*
 * Creates document upload requests. It passes the stored URI configuration and client, together
 * with the upload metadata, a stream factory and an optional partitioner provider, to a new
 * UploadDocumentRequest. ByData<T> picks the JSON shape, and the provider is null when omitted.
 */
using CYNOVIA.Clio.Http.Data;
using CYNOVIA.Clio.Http.Uris;

namespace CYNOVIA.Clio.Http.Operations;

public class UploadDocumentOperation<TJson> where TJson : class
{
    protected UriConfiguration Uri { get; private set; }
    protected ApiClient Client { get; private set; }

    public UploadDocumentOperation(UriConfiguration Uri, ApiClient Client)
    {
        this.Uri = Uri;
        this.Client = Client;
    }

    public UploadDocumentRequest<TJson> ByData(
        DocumentUploadRequest Data,
        Func<Stream> Content,
        DocumentPartitionerProvider DocumentPartitionerProvider = null)
        => ByData<TJson>(Data, Content, DocumentPartitionerProvider);

    public UploadDocumentRequest<T> ByData<T>(
        DocumentUploadRequest Data,
        Func<Stream> Content,
        DocumentPartitionerProvider DocumentPartitionerProvider = null)
        where T : class
        => new UploadDocumentRequest<T>(Data, Content, DocumentPartitionerProvider, Uri, Client);
}
