/*
 * Streams every site that a wildcard search on the Graph sites endpoint returns, one page at a
 * time. The first request is built by hand: "%24search" in the URL template becomes plain
 * "search", and search and $select are both set to "*". It is then sent through the builder's
 * request adapter. Later pages follow OdataNextLink through InvokeAsync, and each site is yielded
 * as soon as its page arrives.
 */
using System.Runtime.CompilerServices;
using Microsoft.Graph;
using Microsoft.Graph.Models;
using Microsoft.Graph.Sites;
using Microsoft.Kiota.Abstractions;
using Microsoft.Kiota.Http.HttpClientLibrary.Middleware.Options;
namespace UniversalMigrator.Connectivity.Graph;
public static partial class GraphServiceClientExtensions
{
    public static async IAsyncEnumerable<Site> EnumerateAllSites(this SitesRequestBuilder This, [EnumeratorCancellation] CancellationToken Token = default(CancellationToken))
    {
        SiteCollectionResponse? Result = null;
        RequestInformation Request = This.ToGetRequestInformation();
        {
            string? UrlTemplate = Request.UrlTemplate;
            if (UrlTemplate is not null) Request.UrlTemplate = UrlTemplate.Replace("%24search", "search", StringComparison.InvariantCultureIgnoreCase);
        }
        Request.QueryParameters.Add("search", QueryParameters.SearchAllObjects());
        Request.QueryParameters.Add("$select", QueryParameters.SearchAllObjects());
        // With no adapter, Result stays null, so nothing is yielded and paging never starts.
        if (This.GetRequestAdapter() is { } Adapter)
        {
            Result = await Adapter.SendAsync(Request, SiteCollectionResponse.CreateFromDiscriminatorValue, null, Token).DefaultAwait();
        }
        foreach (Site Site in Result?.Value.EmptyIfNull() ?? [])
        {
            yield return Site;
        }
        // Paging stops once a page has a null or blank next link.
        while (Result?.OdataNextLink is string Next && Next.IsNotBlank())
        {
            // Each follow-up page request sets MaxRetry to int.MaxValue, written past the setter's
            // cap of 10 (the setter throws above it).
            Result = await InvokeAsync(Cancel => This.WithUrl(Next).GetAsync(C => C.Options = [new RetryHandlerOption()
                .SetMaxRetry(int.MaxValue)], Cancel), Token).DefaultAwait();
            foreach (Site Site in Result?.Value.EmptyIfNull() ?? [])
            {
                yield return Site;
            }
        }
        yield break;
    }
}
