/*
 * Points the generic endpoint machinery at signature-request URLs on the client's shard API host.
 * It covers fetching one request by id, paged listing through /list with the search arguments as
 * parameters, and downloading a request's files.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.HelloSign;

public class SignatureRequestEndpoint : QueryEndpoint<SignatureRequestJson, SignatureRequestSearchRequest>
{
    #region Operators

    protected override String GetUri(String Id) => this.ApiClient.Shard.ApiHost.AbsoluteUri($"/v3/signature_request/{Id}");
    protected override String GetPageUri(IDictionary<String, String> Args) => this.ApiClient.Shard.ApiHost.AbsoluteUri("/v3/signature_request/list", Args);

    public async Task<TemporaryFile> DownloadAsync(String Id, DownloadFormat Format, CancellationToken Token = default)
    {
        // The format is converted by ToFileType and sent as a File_Type query parameter. The
        // download is a GET with no body.
        var Params = new Dictionary<String, String>()
        {
            { "File_Type", Format.ToFileType() }
        };
        var Uri = this.ApiClient.Shard.ApiHost.AbsoluteUri($"/v3/signature_request/files/{Id}", Params);

        return await DownloadAsync(HttpMethod.Get, Uri, null, Token).DefaultAwait();
    }

    #endregion
}
