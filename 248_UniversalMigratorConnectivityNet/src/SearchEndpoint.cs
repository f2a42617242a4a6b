/*
 * Runs cabinet searches against the repository search API on the application's shard host,
 * following skip tokens from page to page. GetPageAsync builds one authenticated GET from the
 * filter's non-blank parameters. ListPagesAsync calls it again with each page's skip token, and
 * ListAsync flattens those pages into records, dropping repeated EnvIds.
 */
using System.Collections.Immutable;
using System.Data;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Web;
using Nito.AsyncEx;
using UniversalMigrator.Connectivity.NetDocuments;

namespace UniversalMigrator.Connectivity.NetDocuments;

public class SearchEndpoint : Endpoint
{
    public SearchEndpoint(ApiClient Client)
        : base(Client)
    {
    }

    public async IAsyncEnumerable<SearchResultPageJson> ListPagesAsync(CabinetSearchRequest Request,
        [EnumeratorCancellation] CancellationToken Token = default)
    {
        var page = await GetPageAsync(Request,
                                      Token).DefaultAwait();

        while (page != null)
        {
            yield return page;

            var skipToken = page.SkipToken;

            // A blank skip token marks the last page, and that page has already been yielded
            // above.
            if (!skipToken.IsNotBlank())
            {
                break;
            }

            // The with-expressions copy both the request and its filter, so the caller's request
            // keeps its original skip token.
            var nextRequest = Request with
            {
                 Filter = Request.Filter with
                  {
                       SkipToken = skipToken
                  }
            };

            page = await GetPageAsync(nextRequest,
                                      Token).DefaultAwait();
        }
    }

    public async IAsyncEnumerable<NevJson> ListAsync(CabinetSearchRequest Request,
        [EnumeratorCancellation] CancellationToken Token = default)
    {
        // Holds every EnvId seen across all pages, so a record repeated on a later page is
        // skipped; it grows with the number of results.
        var list = new HashSet<string>();

        await foreach (var page in ListPagesAsync(Request,
                                                  Token).DefaultAwait())
        {
            foreach (var record in page.Results)
            {
                if (!list.Add(record.EnvId))
                {
                    continue;
                }

                yield return record;
            }
        }
    }

    public Task<SearchResultPageJson> GetPageAsync(CabinetSearchRequest Request,
        CancellationToken Token = default)
    {
        // Parameters with blank values are left out; for example, a value "a b" is encoded as
        // "a+b" and the pairs are joined with "&".
        var query = Request.Filter
                           .GetUriParameters()
                           .Where(x => x.Value.IsNotBlank())
                           .Select(x => $"{x.Key}={HttpUtility.UrlEncode(x.Value)}")
                           .Join("&");

        var url = ApiClient.Application
                           .Shard
                           .ApiHost
                           .AbsoluteUri($"v4/repositories/{Request.CabinetId}/search?{query}");

        var request = ApiClient
                     .AuthenticatedBuilder
                     .HttpGet()
                     .Uri(url);

        return ApiClient.AcceptJsonAsync<SearchResultPageJson>(ApiClient.DefaultSender,
                                                               request,
                                                               Token);
    }
}
