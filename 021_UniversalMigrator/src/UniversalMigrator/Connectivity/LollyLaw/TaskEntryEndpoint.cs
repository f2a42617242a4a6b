/*
 * Pages through task entries using a ConcurrentPageWalker over GetPageAsync. Unlike the GET-based
 * page requests of the other endpoints, GetPageAsync sends a POST.
 */
using System.Net.Http;

namespace UniversalMigrator.Connectivity.LollyLaw;

public class TaskEntryEndpoint : Endpoint<TaskEntryJson>, IQueryEndpoint<TaskEntryJson>
{
  public ConcurrentPageWalker<TaskEntryJson> GetQuery()
  {
    ConcurrentPageWalker<long, TaskEntryJson> walker = new();
    walker.GetPageAsync = async x =>
    {
      var response = await GetPageAsync(x.Page, x.PageSize, x.Token)
        .DefaultAwait();
      return new GetPageResponse<TaskEntryJson>
      {
        Values = response?.Data
      };
    };

    return walker;
  }

  public Task<ListResponseJson<TaskEntryJson>?> GetPageAsync( long Page, long Size, CancellationToken Token = default )
  {
    string url = ApiClient.Shard.ApiHost.AbsoluteUri(UrlTemplate.TaskEntryPage(),
      [
        (QueryParam.Page.GetDescription(), $"{Page}"),
        (QueryParam.Size.GetDescription(), $"{Size}")
      ]);

    // Page and size still travel in the query string. The JSON body carries only the filter key,
    // set to null.
    var body = new Dictionary<string, object?>
    {
      [QueryParam.FilterKey.GetDescription()] = null
    };

    var request = ApiClient.AuthenticatedBuilder
      .HttpPost()
      .Uri(url)
      .JsonContent(body);

    return AcceptJsonAsync<ListResponseJson<TaskEntryJson>>(ApiClient.DefaultSender, request, Token);
  }
}
