/*
 * Holds a URI configuration and an API client, and passes them with an ImportDetailRequest to a
 * new UploadImportDetailRequest that is ready to send.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Data;
using CYNOVIA.Clio.Http.Fields;
using CYNOVIA.Clio.Http.Uris;

namespace CYNOVIA.Clio.Http.Operations;

public class UploadImportDetailOperation<TJson>
where TJson : class
{
    protected UriConfiguration Uri { get; private set; }
    protected ApiClient Client { get; private set; }

    public UploadImportDetailOperation(UriConfiguration Uri, ApiClient Client)
    {
        this.Uri = Uri;
        this.Client = Client;
    }

    public UploadImportDetailRequest<TJson> ByRequest(ImportDetailRequest Command)
        => ByRequest<TJson>(Command);

    /// <summary>
    /// This generic overload lets the caller choose a result type T other than the class's TJson.
    /// </summary>
    public UploadImportDetailRequest<T> ByRequest<T>(ImportDetailRequest Command)
    where T : class
        => new(Command, Uri, Client);
}
