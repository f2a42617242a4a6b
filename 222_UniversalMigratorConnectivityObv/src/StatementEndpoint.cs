/*
 * Reads statements page by page. GetQuery returns a ConcurrentPageWalker whose page callback calls
 * GetPageAsync with the walker's page, page size and token. The callback passes the page's List on
 * as Values, which is null when the response or its list is missing. GetPageAsync sends page and
 * max as query parameters and sets each statement's Id from its StatementId.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Obvano;

/// <summary>
///     Connects to the <c> /rest/statement </c> endpoint.
/// </summary>
public class StatementEndpoint : Endpoint<StatementJson>, IQueryAllEndpoint<StatementJson>
{
    public ConcurrentPageWalker<StatementJson> GetQuery()
    {
        var walker = new ConcurrentPageWalker<StatementJson>
        {
            GetPageAsync = async x =>
            {
                var response = await GetPageAsync(x.Page, x.PageSize, x.Token);
                return new GetPageResponse<StatementJson>
                {
                    Values = response?.List,
                };
            },
        };

        return walker;
    }

    public async Task<StatementResponseJson?> GetPageAsync(long Page, long Take,
        CancellationToken Token = new())
    {
        var ret = await GetJsonAsync<StatementResponseJson?>("rest/statement",
            [("page", $"{Page}"), ("max", $"{Take}")], Token).DefaultAwait();

        var list = ret?.List;
        if (list is not null)
        {
            // Each record is copied with its Id taken from StatementId through Coalesce, and its
            // other fields are kept.
            var x = from y in list.Value
                select y with
                {
                    Id = y.StatementId.Coalesce(),
                };

            // Only List is replaced; paging fields such as TotalPages stay as returned.
            ret = ret with {List = [..x]};
        }

        return ret;
    }
}
