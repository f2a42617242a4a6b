/*
 * Reads matters from the API. GetQuery wraps GetPageAsync in a ConcurrentPageWalker for paging
 * through them, and GetAsync with GetResponseAsync fetch one matter by id.
 */
using System.Net.Http;

namespace UniversalMigrator.Connectivity.LollyLaw;

public class MatterEndpoint : Endpoint<MatterJson>, IQueryEndpoint<MatterJson>
{
  public ConcurrentPageWalker<MatterJson> GetQuery()
  {
    ConcurrentPageWalker<long, MatterJson> walker = new();
    walker.GetPageAsync = async x =>
    {
      var response = await GetPageAsync(x.Page, x.PageSize, x.Token)
        .DefaultAwait();
      return new GetPageResponse<MatterJson>
      {
        Values = response?.Data
      };
    };

    return walker;
  }

  public Task<ListResponseJson<MatterJson>?> GetPageAsync( long Page, long Size, CancellationToken Token = default )
  {
    // Unlike the other page requests in these endpoints, this one adds a third query parameter:
    // the status key set to the All description.
    string url = ApiClient.Shard.ApiHost.AbsoluteUri(UrlTemplate.MatterPage(),
      [
        (QueryParam.Page.GetDescription(), $"{Page}"),
        (QueryParam.Size.GetDescription(), $"{Size}"),
        (QueryParam.StatusKey.GetDescription(), QueryParam.All.GetDescription())
      ]);

    var request = ApiClient.AuthenticatedBuilder
      .HttpGet()
      .Uri(url);

    return AcceptJsonAsync<ListResponseJson<MatterJson>>(ApiClient.DefaultSender, request, Token);
  }

  /// <summary>
  /// Unwraps Data from GetResponseAsync, giving null for a null id, a null response or a null Data.
  /// </summary>
  public async Task<MatterJson?> GetAsync( long? Id, CancellationToken Token = default )
  {
    var result = await GetResponseAsync(Id, Token)
                           .DefaultAwait();

    return result?.Data;
  }

  public async Task<ItemResponseJson<MatterJson>?> GetResponseAsync( long? Id, CancellationToken Token = default )
  {
    ItemResponseJson<MatterJson>? result = null;
    // With a null id, no request is sent. Otherwise the id is appended directly to the MatterById
    // template.
    if (Id is not null)
    {
      string url = ApiClient.Shard.ApiHost.AbsoluteUri($"{UrlTemplate.MatterById()}{Id}");

      var request = ApiClient.AuthenticatedBuilder
        .HttpGet()
        .Uri(url);
      result = await AcceptJsonAsync<ItemResponseJson<MatterJson>>(ApiClient.DefaultSender, request, Token)
                          .DefaultAwait();
    }
    return result;
  }
}
