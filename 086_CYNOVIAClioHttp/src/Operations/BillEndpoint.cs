/*
 * Gives bills the standard endpoint operations plus a download operation.
 */
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Operations;

public class BillEndpoint : Endpoint<long, BillJson>
{
    public BillEndpoint(ApiClient Client) : base(Client, DefaultUris())
    {
        var uri = Uris.DefaultUri;
        // Download uses DefaultUri, not any per-operation URI that the base class reads.
        DownloadItem = new DownloadBillOperation<BillJson>(uri, Client);
    }
    
    public DownloadBillOperation<BillJson> DownloadItem { get; }
    
    private static EndpointUris DefaultUris() => EndpointUris.FromDefault(UriConfigurations.Bills);
}
