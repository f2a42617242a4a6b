/*
 * Adds paging to endpoints. Subclasses supply GetPageAsync with their path, the fragment and page
 * parameters are turned into an absolute URI on the shard's host, and the result is fetched as
 * GetPageResponseJson. GetQueryAsync wraps this in a page walker that starts at page 1 with 100
 * items per page.
 */
namespace UniversalMigrator.Connectivity.LegalServer;

using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

public abstract class PageEndpoint<TJson> : Endpoint<TJson>
{
    public ConcurrentPageWalker<TJson> GetQueryAsync()
    {
        return new ConcurrentPageWalker<long, TJson>()
        {
            PageSize           = 100,
            StartPage          = 1,
            GetPageAsync       = async (x) =>
            {
                var parameters   = QueryParameters.GetPage(x.Page, x.PageSize);
                var response     = await GetPageAsync(parameters, x.Token);
                // A null response gives a page whose Values is null.
                return new()
                {
                    Values       = response?.Data,
                };
            },
        };
    }

    public abstract Task<GetPageResponseJson<TJson>?> GetPageAsync(IQueryParameters Parameters, CancellationToken Token = default);

    protected Task<GetPageResponseJson<T>?> GetPageAsync<T>(string Fragment, IQueryParameters Parameters, CancellationToken Token = default)
    {
        // The page number and size become query pairs appended to the fragment on ApiHost.
        var uri = ApiClient.Shard.ApiHost.AbsoluteUri(Fragment, Parameters.GetQueryParameters());
        return GetPageAsync<T>(uri, Token);
    }

    protected Task<GetPageResponseJson<T>?> GetPageAsync<T>(string Url, CancellationToken Token = default)
    {
        return GetJsonAsync<GetPageResponseJson<T>>(Url, Token);
    }
}
