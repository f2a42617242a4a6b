/*
 * Lists all groups with one authenticated GET and no paging. ListResponseAsync returns the full
 * response, and ListAllAsync returns just its Data array, or null when the response is null.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.LollyLaw;

public class GroupEndpoint : Endpoint<GroupJson>, IListAllEndpoint<GroupJson>
{
  public async Task<ImmutableArray<GroupJson>?> ListAllAsync( CancellationToken Token = default )
  {
    var result = await ListResponseAsync(Token)
      .DefaultAwait();

    return result?.Data;
  }

  public Task<ListResponseJson<GroupJson>?> ListResponseAsync( CancellationToken Token = default )
  {
    string url = ApiClient.Shard.ApiHost.AbsoluteUri(UrlTemplate.GroupList());

    var request = ApiClient.AuthenticatedBuilder
      .HttpGet()
      .Uri(url);

    return AcceptJsonAsync<ListResponseJson<GroupJson>>(ApiClient.DefaultSender, request, Token);
  }
}
