/*
 * Reads contacts from the API in two shapes. GetQuery and GetPageAsync page through summary
 * records, while GetAsync and GetResponseAsync fetch one full record by id. The class is an
 * endpoint of the full record type but a query endpoint of the summary type, so its walker yields
 * summaries and full detail comes from GetAsync.
 */
using System.Net.Http;

namespace UniversalMigrator.Connectivity.LollyLaw;

public class ContactEndpoint : Endpoint<ContactJson>, IQueryEndpoint<ContactSummaryJson>
{
  public ConcurrentPageWalker<ContactSummaryJson> GetQuery()
  {
    ConcurrentPageWalker<long, ContactSummaryJson> walker = new();
    walker.GetPageAsync = async x =>
    {
      var response = await GetPageAsync(x.Page, x.PageSize, x.Token)
        .DefaultAwait();
      return new GetPageResponse<ContactSummaryJson>
      {
        Values = response?.Data
      };
    };

    return walker;
  }

  public Task<ListResponseJson<ContactSummaryJson>?> GetPageAsync( long Page, long Size,
                                                                   CancellationToken Token = default )
  {
    string url = ApiClient.Shard.ApiHost.AbsoluteUri(UrlTemplate.ContactPage(),
      [
        (QueryParam.Page.GetDescription(), $"{Page}"),
        (QueryParam.Size.GetDescription(), $"{Size}")
      ]);

    var request = ApiClient.AuthenticatedBuilder
      .HttpGet()
      .Uri(url);

    return AcceptJsonAsync<ListResponseJson<ContactSummaryJson>>(ApiClient.DefaultSender, request, Token);
  }

  /// <summary>
  /// Unwraps the Data of GetResponseAsync. A null id, a null response or a null Data each give
  /// null.
  /// </summary>
  public async Task<ContactJson?> GetAsync( long? Id, CancellationToken Token = default )
  {
    var result = await GetResponseAsync(Id, Token)
      .DefaultAwait();

    return result?.Data;
  }

  public async Task<ItemResponseJson<ContactJson>?> GetResponseAsync( long? Id, CancellationToken Token = default )
  {
    ItemResponseJson<ContactJson>? result = null;
    if (Id is not null)
    {
      // The id is appended straight after the template with no separator added here, so an id of
      // 42 gives the ContactById template text followed by 42.
      string url = ApiClient.Shard.ApiHost.AbsoluteUri($"{UrlTemplate.ContactById()}{Id}");

      var request = ApiClient.AuthenticatedBuilder
        .HttpGet()
        .Uri(url);

      result = await AcceptJsonAsync<ItemResponseJson<ContactJson>>(ApiClient.DefaultSender, request, Token)
        .DefaultAwait();
    }

    return result;
  }
}
