/*
 * Sends query requests to a per-firm query API over an authenticated HTTP POST and reads the JSON
 * reply as QueryResponseJson. The overloads feed into one another: the untyped one uses object
 * rows, the string one builds a request through QueryRequestJsons.FromQuery, and the last one
 * makes the call.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Net.Http;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.LandeDex;

public class QueryEndpoint : Endpoint
{
    public Task<QueryResponseJson<object>> ExecuteReaderAsync(string FirmCode, string QueryText, CancellationToken Token = default)
    {
        return ExecuteReaderAsync<object>(FirmCode, QueryText, Token);
    }

    public Task<QueryResponseJson<T>> ExecuteReaderAsync<T>(string FirmCode, string QueryText, CancellationToken Token = default)
    {
        var Input = QueryRequestJsons.FromQuery(QueryText);
        return ExecuteReaderAsync<T>(FirmCode, Input, Token);
    }

    public async Task<QueryResponseJson<T>> ExecuteReaderAsync<T>(string FirmCode, QueryRequestJson Input, CancellationToken Token = default)
    {
        QueryResponseJson<T> Retval = null;
        // A blank firm code returns null and sends no request, so callers must handle a null
        // response.
        if (FirmCode.IsNotBlank())
        {
            // The firm code is the last path segment, resolved against the shard's runtime host.
            var Url = $"{ApiClient.Shard.RuntimeHost.AbsoluteUri($"/fws/docitwebapi/api/query/{FirmCode}")}";

            var Builder = ApiClient.AuthenticatedBuilder.HttpPost()
                                                        .Uri(Url)
                                                        .JsonContent(Input);
            // The base helper deserializes the reply into the typed response, using the client's
            // default sender.
            Retval = await AcceptJsonAsync<QueryResponseJson<T>>(ApiClient.DefaultSender, Builder, Token).DefaultAwait();
        }
        return Retval;
    }
}
