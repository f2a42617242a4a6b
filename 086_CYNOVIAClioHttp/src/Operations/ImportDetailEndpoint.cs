/*
 * Import detail endpoint keyed by long ids that adds upload, start, stop, undo and error-download
 * operations to the base endpoint. The constructor builds all five from the endpoint's default
 * URI, which the base constructor sets from the import details configuration, and passes each of
 * them the same client. None of the five takes a URI of its own.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Uris;

namespace CYNOVIA.Clio.Http.Operations;

public class ImportDetailEndpoint : Endpoint<long, ImportDetailJson>
{
    public UploadImportDetailOperation<ImportDetailJson> Upload { get; }

    public StartImportDetailOperation<ImportDetailJson> Start { get; }

    public StopImportDetailOperation<ImportDetailJson> Stop { get; }

    public UndoImportDetailOperation<ImportDetailJson> Undo { get; }

    public DownloadImportDetailErrorOperation<ImportDetailJson> DownloadError { get; }

    public ImportDetailEndpoint(ApiClient Client) : base(Client, DefaultUris())
    {
        // All four variables hold the same default URI. DownloadError is also built from
        // UploadUri, so pointing UploadUri elsewhere moves both Upload and DownloadError.
        UriConfiguration UploadUri = this.Uris.DefaultUri;
        UriConfiguration StartUri = this.Uris.DefaultUri;
        UriConfiguration StopUri = this.Uris.DefaultUri;
        UriConfiguration UndoUri = this.Uris.DefaultUri;

        Upload = new UploadImportDetailOperation<ImportDetailJson>(UploadUri, Client);
        Start = new StartImportDetailOperation<ImportDetailJson>(StartUri, Client);
        Stop = new StopImportDetailOperation<ImportDetailJson>(StopUri, Client);
        Undo = new UndoImportDetailOperation<ImportDetailJson>(UndoUri, Client);
        DownloadError = new DownloadImportDetailErrorOperation<ImportDetailJson>(UploadUri, Client);
    }

    private static EndpointUris DefaultUris()
        => EndpointUris.FromDefault(UriConfigurations.ImportDetails);
}
