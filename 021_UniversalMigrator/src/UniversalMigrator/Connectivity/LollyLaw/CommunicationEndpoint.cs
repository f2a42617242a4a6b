/*
 * Pages through the communications of one contact. GetQuery captures the contact id in the walker
 * callback, so every page request that walker makes targets that same contact. GetPageAsync builds
 * the per-contact URL with page and size query parameters and sends an authenticated GET.
 */
using System.Net.Http;

namespace UniversalMigrator.Connectivity.LollyLaw;

public class CommunicationEndpoint : Endpoint<CommunicationJson>
{
  public ConcurrentPageWalker<CommunicationJson> GetQuery( long? ContactId )
  {
    ConcurrentPageWalker<long, CommunicationJson> walker = new();
    walker.GetPageAsync = async x =>
    {
      var response = await GetPageAsync(ContactId, x.Page, x.PageSize, x.Token)
        .DefaultAwait();
      return new GetPageResponse<CommunicationJson>
        {
          Values = response?.Data
        };
    };

    return walker;
  }

  public async Task<ListResponseJson<CommunicationJson>?> GetPageAsync( long? ContactId, long Page, long Size,
                                                                        CancellationToken Token = default )
  {
    ListResponseJson<CommunicationJson>? result = null;
    // With no contact id, no request is sent and the method returns null. The walker callback then
    // turns that into a page whose Values is null.
    if (ContactId is not null)
    {
      string url = ApiClient.Shard.ApiHost.AbsoluteUri($"{UrlTemplate.CommunicationsByContact()}{ContactId}",
                                                       [
                                                         (QueryParam.Page.GetDescription(), $"{Page}"),
                                                         (QueryParam.Size.GetDescription(), $"{Size}")
                                                       ]);

      var request = ApiClient.AuthenticatedBuilder
                             .HttpGet()
                             .Uri(url);

      result = await AcceptJsonAsync<ListResponseJson<CommunicationJson>>(ApiClient.DefaultSender, request, Token)
                                         .DefaultAwait();
    }

    return result;
  }
}
