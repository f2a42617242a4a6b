/*
 * Reads the whole group container with one authenticated POST to group/container that sends no
 * body. GetContainerAsync unwraps the item response to the container itself.
 */
using System.Extensions;
using System.Net.Http;

namespace UniversalMigrator.Connectivity.LexWorkplace;

public class GroupEndpoint : Endpoint<GroupContainerJson>
{
    public Task<GroupContainerJson> GetContainerAsync(CancellationToken Token)
    {
        return GetContainerResponseAsync(Token).AsDataAsync();
    }

    public async Task<ItemResponseJson<GroupContainerJson>> GetContainerResponseAsync(CancellationToken Token)
    {
        var absUri = ApiClient.Shard.ApiHost.AbsoluteUri("group/container", null);
        var request = ApiClient
            .AuthenticatedBuilder
            .HttpPost()
            .Uri(absUri);

        // The response is parsed as a single item rather than a list.
        return await AcceptItemResponseAsync<GroupContainerJson>(ApiClient.DefaultSender, request, Token);
    }
}
