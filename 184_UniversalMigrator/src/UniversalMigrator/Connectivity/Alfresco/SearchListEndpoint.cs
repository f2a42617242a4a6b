/*
 * Runs searches as a POST with a JSON body, either as one call or as a paged walker. FilterAsync
 * forwards to FilterInternalAsync, which maps the request's enums to their string forms and nests
 * the fields into query, page and modifier groups. GetQuery wraps FilterAsync so that each page
 * reuses the original request with only the paging values replaced.
 */
using System.Collections.Immutable;
using System.Net.Http;
using System.Text.Json.Nodes;

namespace UniversalMigrator.Connectivity.Alfresco;

public class SearchListEndpoint : Endpoint
{
    public async Task<ImmutableArray<TJson>?> FilterAsync<TJson>(SearchRequest Input, CancellationToken Token = default)
    {
        ImmutableArray<TJson>? Result = await FilterInternalAsync<TJson>(Input, Token).DefaultAwait();
        return Result;
    }

    /// <summary>
    /// The request's own skip is kept as a base offset, and its take becomes the walker's page
    /// size.
    /// </summary>
    public ConcurrentPageWalker<TJson> GetQuery<TJson>(SearchRequest Request) where TJson : class
    {
        int PageSize = Request.Page_Take;

        int MySkip = Request.Page_Skip;

        // Set a callback for retrieving data
        return new ConcurrentPageWalker<string, TJson>
        {
            PageSize = PageSize,
            GetPageAsync = async x =>
            {
                // The page skip is the base plus the pages already covered. With skip 10 and page
                // size 100, page 2 asks for skip 210 and take 100.
                var PagedRequest = Request with
                {
                    Page_Skip = MySkip + (x.Page * x.PageSize),
                    Page_Take = x.PageSize
                };

                ImmutableArray<TJson>? Values = null;
                // An API exception on one page is swallowed rather than propagated, which leaves
                // Values null in that page's response.
                try
                {
                    Values = await FilterAsync<TJson>(PagedRequest, x.Token).DefaultAwait();
                }
                catch (ApiDefaultApiException Ex)
                {
                    Ex.Ignore();
                }

                return new GetPageResponse<TJson>
                {
                    Values = Values
                };
            }
        };
    }

    protected Task<ImmutableArray<TJson>?> FilterInternalAsync<TJson>(SearchRequest Input, CancellationToken Token)
    {
        string AbsoluteUri = ApiClient.Shard.ApiHost.AbsoluteUri(Cs.api.v1.search);

        // Keys come from nameof, so renaming a SearchRequest property changes the key written into
        // the request body.
        Dictionary<string, object> queryBuilder = new()
        {
            [nameof(SearchRequest.Query)] = Input.Query,
            [nameof(SearchRequest.QueryLanguage)] = GetQueryLanguageValue(Input.QueryLanguage),
        };

        // Paging values are sent as strings, not numbers.
        Dictionary<string, object> page = new()
        {
            [nameof(SearchRequest.Page_Skip)] = $"{Input.Page_Skip}",
            [nameof(SearchRequest.Page_Take)] = $"{Input.Page_Take}",
        };

        Dictionary<string, object> ModifierBuilder = new()
        {
            [nameof(SearchRequest.Locations)] = GetLocationValue(Input.Locations),
        };

        // The Page and Modifier group keys are literal strings, while the other keys follow member
        // names.
        Dictionary<string, object> content = new()
        {
            [nameof(SearchRequest.Query)] = queryBuilder,
            ["Page"] = page,
            ["Modifier"] = ModifierBuilder,
            [nameof(SearchRequest.Include)] = Input.Include,
            [nameof(SearchRequest.Fields)] = Input.Fields,
        };

        var AuthenticatedHttp = ApiClient.AuthenticatedBuilder
            .HttpPost()
            .Uri(AbsoluteUri)
            .JsonContent(content);

        return GetListAsync<TJson>(ApiClient.DefaultSender, AuthenticatedHttp, Token);
    }

    /// <summary>
    /// Any language without a case here throws NotImplementedException before a request is sent.
    /// </summary>
    protected static string GetQueryLanguageValue(SearchRequestLanguage Input)
    {
        return Input switch
        {
            SearchRequestLanguage.FullText => Cs.afts,
            SearchRequestLanguage.Cmis => Cs.cmis,
            SearchRequestLanguage.Lucene => Cs.lucene,
            _ => throw new NotImplementedException($"{Cs.NotImplementedSearchRequestLanguage}{Input}"),
        };
    }

    protected static ImmutableArray<string> GetLocationValue(IEnumerable<SearchRequestLocation> Input)
    {
        // Duplicates are removed after mapping, so Nodes listed twice is sent once. An empty input
        // gives an empty array.
        var Values = Input.Select(GetLocationValue).Distinct();
        return [.. Values];
    }

    protected static string GetLocationValue(SearchRequestLocation Input)
    {
        return Input switch
        {
            SearchRequestLocation.Nodes => Cs.nodes,
            SearchRequestLocation.Nodes_Deleted => Cs.nodesDeleted,
            SearchRequestLocation.Versions => Cs.versions,
            _ => throw new NotImplementedException($"{Cs.NotImplementedSearchRequestLocation}{Input}"),
        };
    }
}
