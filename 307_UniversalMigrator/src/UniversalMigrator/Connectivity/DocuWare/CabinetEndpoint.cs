/*
 * Reads file cabinets over HTTP through the shared ApiClient. Each call builds an authenticated
 * GET against the shard's web host, and the inherited AcceptJsonAsync sends it and deserializes
 * the reply.
 */
namespace UniversalMigrator.Connectivity.DocuWare;

public class CabinetEndpoint : Endpoint<CabinetSummaryJson>, IGetAllEndpoint<CabinetSummaryJson>
{
    public async Task<ImmutableArray<CabinetSummaryJson>?>  GetAllAsync(CancellationToken Token = default)
    {
    // The relative path comes from a.bc.sv() and is made absolute against the shard's web host.
    String  uri = this.ApiClient.Shard.WebHost.AbsoluteUri(a.bc.sv());
    var request = this.ApiClient.AuthenticatedBuilder
            .HttpGet()
            .Uri(uri)
            .AcceptJson();
        // The list arrives wrapped in CabinetListResponseJson, and only its FileCabinet array is
        // returned. A null deserialized body gives null.
        return (await this.AcceptJsonAsync<CabinetListResponseJson>(this.ApiClient.DefaultSender, request, Token).DefaultAwait())?.FileCabinet;
    }

    public async Task<CabinetJson?>   GetAsync(String Id, CancellationToken Token = default)
    {
    CabinetJson?  ret = default;

        // A blank Id sends no request and returns null.
        if (Id.IsNotBlank())
        {
        // Id is concatenated straight onto the path from a.bc.sw().
        String  uri = this.ApiClient.Shard.WebHost.AbsoluteUri(a.bc.sw() + Id);
        var request = this.ApiClient.AuthenticatedBuilder
                .HttpGet()
                .Uri(uri)
                .AcceptJson();
            ret = await this.AcceptJsonAsync<CabinetJson>(this.ApiClient.DefaultSender, request, Token).DefaultAwait();
        }
        return ret;
    }
}
