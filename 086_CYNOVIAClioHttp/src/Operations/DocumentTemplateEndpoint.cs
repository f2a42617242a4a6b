/*
 * Document template endpoint keyed by long ids that adds a download operation to the base
 * endpoint. Its URIs derive from the document templates configuration.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Uris;

namespace CYNOVIA.Clio.Http.Operations;

public class DocumentTemplateEndpoint : Endpoint<long, DocumentTemplateJson>
{
    public DownloadDocumentTemplateOperation<DocumentTemplateJson> DownloadItem { get; }

    public DocumentTemplateEndpoint(ApiClient Client) : base(Client, DefaultUris())
    {
        // The download operation is built on the default URI that the base constructor already
        // placed in Uris.
        UriConfiguration DefaultUri = this.Uris.DefaultUri;

        DownloadItem = new DownloadDocumentTemplateOperation<DocumentTemplateJson>(DefaultUri, Client);
    }

    private static EndpointUris DefaultUris()
        => EndpointUris.FromDefault(UriConfigurations.DocumentTemplates);
}
