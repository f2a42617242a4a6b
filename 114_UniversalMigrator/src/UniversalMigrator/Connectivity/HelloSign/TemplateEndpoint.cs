/*
 * Points the generic endpoint machinery at template URLs on the client's shard API host. It covers
 * fetching one template by id, paged listing through /list with the search arguments, and
 * downloading a template's files.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.HelloSign;

public class TemplateEndpoint : QueryEndpoint<TemplateJson, TemplateSearchRequest>
{
    #region Operators

    protected override String GetUri(String Id) => this.ApiClient.Shard.ApiHost.AbsoluteUri($"/v3/template/{Id}");
    protected override String GetPageUri(IDictionary<String, String> Args) => this.ApiClient.Shard.ApiHost.AbsoluteUri("/v3/template/list", Args);

    public async Task<TemporaryFile> DownloadAsync(String Id, DownloadFormat Format, CancellationToken Token = default)
    {
        // The requested format goes in a File_Type query parameter, and the file is fetched with a
        // bodyless GET.
        var Params = new Dictionary<String, String>() 
        {
            { "File_Type", Format.ToFileType() }
        };
        var Uri = this.ApiClient.Shard.ApiHost.AbsoluteUri($"/v3/template/files/{Id}", Params);

        return await DownloadAsync(HttpMethod.Get, Uri, null, Token).DefaultAwait();
    }

    #endregion
}
