/*
 * Fetches every contact tag with one authenticated GET. GetAllResponseAsync returns the full list
 * response, and GetAllAsync only unwraps that response to its item array.
 */
using System.Collections.Immutable;
using System.Extensions;
using System.Net.Http;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LexWorkplace;

public class ContactTagEndpoint : Endpoint<ContactTagJson>, IGetAllEndpoint<ContactTagJson>
{
    public Task<ImmutableArray<ContactTagJson>?> GetAllAsync(CancellationToken Token)
    {
        return GetAllResponseAsync(Token).AsDataAsync();
    }

    public async Task<ListResponseJson<ContactTagJson>> GetAllResponseAsync(CancellationToken Token)
    {
        // The address is built from the API host of the client's current shard.
        var absUri = ApiClient.Shard.ApiHost.AbsoluteUri("", null);
        var request = ApiClient
            .AuthenticatedBuilder
            .HttpGet()
            .Uri(absUri);

        // The default sender carries the request, and its body is read as a list of contact tags.
        return await AcceptListResponseAsync<ContactTagJson>(ApiClient.DefaultSender, request, Token);
    }
}
