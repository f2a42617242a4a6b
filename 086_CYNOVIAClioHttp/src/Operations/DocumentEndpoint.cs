/*
 * Document endpoint keyed by long ids that adds a download and an upload operation to the base
 * endpoint. Its URIs derive from the documents configuration.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Uris;

namespace CYNOVIA.Clio.Http.Operations;

public class DocumentEndpoint : Endpoint<long, DocumentJson>
{
    public DownloadDocumentOperation<DocumentJson> DownloadItem { get; }

    public UploadDocumentOperation<DocumentJson> UploadItem { get; }

    public DocumentEndpoint(ApiClient Client) : base(Client, DefaultUris())
    {
        // Uris is already set by the base constructor here. Download is built on the default URI
        // and upload on the add-item URI, so each follows its own entry.
        UriConfiguration DefaultUri = this.Uris.DefaultUri;
        UriConfiguration AddItemUri = this.Uris.AddItemUri;

        DownloadItem = new DownloadDocumentOperation<DocumentJson>(DefaultUri, Client);
        UploadItem = new UploadDocumentOperation<DocumentJson>(AddItemUri, Client);
    }

    private static EndpointUris DefaultUris()
        => EndpointUris.FromDefault(UriConfigurations.Documents);
}
