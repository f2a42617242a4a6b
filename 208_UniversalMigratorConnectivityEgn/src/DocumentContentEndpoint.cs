/*
 * Loads a file or folder entry with its listed contents by POSTing the request's URI parameters,
 * plus a list_content flag, as a JSON body to the files endpoint. Single-item lookups and page
 * lookups share GetAsync but keep different parts of the reply.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Net.Http;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.Egnyte;

public class DocumentContentEndpoint: PageEndpoint<string, DocumentContentJson>
{
    private static string Endpoint { get; } = "/api/v2/files/";
    protected override async Task<DocumentContentJson?> GetInternalAsync(string Id, CancellationToken Token)
    {
        var LoadRequest = new PathFilterRequest { Value = Id };
        var Load = await GetAsync(LoadRequest, Token).DefaultAwait();
        // The nested listing is dropped so a single-item result carries only the entry itself; a
        // null reply stays null.
        return Load is not null ? Load with { Contents = null } : default;
    }

    protected override async Task<ImmutableArray<DocumentContentJson>?> GetPageInternalAsync(FilterRequest Request, CancellationToken Token)
    {
        return (await GetAsync(Request, Token).DefaultAwait())?.Contents?.Results;
    }


    protected async Task<DocumentContentJson?> GetAsync(FilterRequest Request, CancellationToken Token)
    {
        var Parameters = new Dictionary<string, string?>();
        foreach (var (Key, Value) in Request.GetUriParameters())
        {
            Parameters[Key] = Value;
        }

        // Set after the request parameters are copied, so it overrides any same-named value from
        // the request.
        Parameters["list_content"] = "true";
        var Builder = ApiClient.AuthenticatedBuilder
            .HttpPost().AcceptOnlyJson()
            .Uri(AbsoluteUri(Endpoint))
            .JsonContent(Parameters);
        return await AcceptJsonAsync<DocumentContentJson?>(Builder, Token).DefaultAwait();
    }
}
