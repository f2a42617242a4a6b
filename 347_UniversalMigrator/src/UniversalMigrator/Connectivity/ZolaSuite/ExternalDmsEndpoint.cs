/*
 * Fetches the ND link record for one matter and stamps it with the requested matter id.
 */
using System;
using System.Collections.Immutable;
using System.Net.Http;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.ZolaSuite;

public class ExternalDmsEndpoint : Endpoint
{
    public async Task<NdLinkJson?> GetNdLinkAsync(Int64 MatterId,
            CancellationToken Token = default)
    {
        String uriString =
            this.AbsoluteUri(RelativeUri: $"/ZSuiteApi/Api/ExternalDMS/GetNDLink/{MatterId}");
        NdLinkJson? ret =
            await this.ApiClient.GetUriAsync<NdLinkJson>(uriString, Token: Token).DefaultAwait();

        // A null reply is passed back as is; otherwise the copy carries the caller's MatterId,
        // whatever the JSON held.
        if (ret is not null)
        {
            ret = ret with { MatterId = MatterId };
        }

        return ret;
    }
}
