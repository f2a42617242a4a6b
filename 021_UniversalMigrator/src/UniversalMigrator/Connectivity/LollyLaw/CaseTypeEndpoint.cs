/*
 * Reads case types from the remote API one page at a time. GetQuery wraps GetPageAsync in a
 * ConcurrentPageWalker whose callback receives the page number, page size and cancellation token,
 * and hands back only the Data list of each response.
 */
using System.Net.Http;

namespace UniversalMigrator.Connectivity.LollyLaw;

public class CaseTypeEndpoint : Endpoint<CaseTypeJson>, IQueryEndpoint<CaseTypeJson>
{
  public ConcurrentPageWalker<CaseTypeJson> GetQuery()
  {
    ConcurrentPageWalker<long, CaseTypeJson> walker = new();
    // A null response gives a page whose Values is null instead of throwing here.
    walker.GetPageAsync = async x =>
    {
      var response = await GetPageAsync(x.Page, x.PageSize, x.Token)
        .DefaultAwait();
      return new GetPageResponse<CaseTypeJson>
      {
        Values = response?.Data
      };
    };

    return walker;
  }

  public Task<ListResponseJson<CaseTypeJson>?> GetPageAsync( long Page, long Size, CancellationToken Token = default )
  {
    string url = ApiClient.Shard.ApiHost.AbsoluteUri(UrlTemplate.CaseTypePage(),
      [
        (QueryParam.Page.GetDescription(), $"{Page}"),
        (QueryParam.Size.GetDescription(), $"{Size}")
      ]);

    var request = ApiClient.AuthenticatedBuilder
      .HttpGet()
      .Uri(url);

    return AcceptJsonAsync<ListResponseJson<CaseTypeJson>>(ApiClient.DefaultSender, request, Token);
  }
}
