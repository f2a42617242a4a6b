/*
 * Fetches every document status with one authenticated GET. GetAllResponseAsync returns the whole
 * list response, and GetAllAsync projects that response down to its item array only.
 */
using System.Collections.Immutable;
using System.Extensions;
using System.Net.Http;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LexWorkplace;

public class DocumentStatusEndpoint : Endpoint<DocumentStatusJson>, IGetAllEndpoint<DocumentStatusJson>
{
    public Task<ImmutableArray<DocumentStatusJson>?> GetAllAsync(CancellationToken Token)
    {
        return GetAllResponseAsync(Token).AsDataAsync();
    }

    public async Task<ListResponseJson<DocumentStatusJson>> GetAllResponseAsync(CancellationToken Token)
    {
        // The address comes from the API host of the client's current shard.
        var absUri = ApiClient.Shard.ApiHost.AbsoluteUri("", null);
        var request = ApiClient
            .AuthenticatedBuilder
            .HttpGet()
            .Uri(absUri);

        // The default sender carries the request, and its body is read as a list of document
        // statuses.
        return await AcceptListResponseAsync<DocumentStatusJson>(ApiClient.DefaultSender, request, Token);
    }
}
