/*
 * Pages through invoices with a ConcurrentPageWalker over GetPageAsync, and downloads one invoice
 * as a PDF into a temporary file.
 */
using System.Net.Http;

namespace UniversalMigrator.Connectivity.LollyLaw;

public class InvoiceEndpoint : Endpoint<InvoiceJson>, IQueryEndpoint<InvoiceJson>
{
  public ConcurrentPageWalker<InvoiceJson> GetQuery()
  {
    ConcurrentPageWalker<long, InvoiceJson> walker = new();
    walker.GetPageAsync = async x =>
    {
      var response = await GetPageAsync(x.Page, x.PageSize, x.Token)
        .DefaultAwait();
      return new GetPageResponse<InvoiceJson>()
      {
        Values = response?.Data
      };
    };

    return walker;
  }

  public Task<ListResponseJson<InvoiceJson>?> GetPageAsync( long Page, long Size, CancellationToken Token = default )
  {
    string url = ApiClient.Shard.ApiHost.AbsoluteUri(UrlTemplate.InvoicePage(),
      [
        (QueryParam.Page.GetDescription(), $"{Page}"),
        (QueryParam.Size.GetDescription(), $"{Size}")
      ]);

    var request = ApiClient.AuthenticatedBuilder
      .HttpGet()
      .Uri(url);

    return AcceptJsonAsync<ListResponseJson<InvoiceJson>>(ApiClient.DefaultSender, request, Token);
  }

  /// <summary>
  /// Returns null without sending any request when the id is null.
  /// </summary>
  public async Task<TemporaryFile?> DownloadAsync( long? Id, CancellationToken Token = default )
  {
    TemporaryFile? result = null;
    if (Id is not null)
    {
      string url = ApiClient.Shard.ApiHost.AbsoluteUri($"{UrlTemplate.InvoicePDF()}{Id}{UrlTemplate.InvoicePDFSuffix()}");

      // The POST body is a JSON object with a single entry: the preview key set to the true value,
      // both taken from QueryParam descriptions.
      var body = new Dictionary<string, object>
      {
        [QueryParam.PreviewKey.GetDescription()] = QueryParam.True.GetDescription()
      };

      var request = ApiClient.AuthenticatedBuilder
        .HttpPost()
        .Uri(url)
        .JsonContent(body);

      // The response is disposed at the end of the if block, after ReadSuccessAsTemporaryFileAsync
      // has finished with it, so the returned TemporaryFile is all that outlives the call.
      using var response = await AcceptResponseAsync(ApiClient.DefaultSender, request, Token)
        .DefaultAwait();

      result = await response.ReadSuccessAsTemporaryFileAsync(Token)
        .DefaultAwait();
    }

    return result;
  }
}
