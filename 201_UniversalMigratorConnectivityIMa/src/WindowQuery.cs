/*
 * Fetches one page of results by filtering on a document-number window, then decides whether more
 * pages exist. Each request joins offset paging, a number range, a take limit and the caller's
 * criteria through ArgRequests.Aggregate.
 */
using System.Net.Http;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.IManageWork;

public static class WindowQuery {
    public static async Task<GetPageResponse<TJson>> GetAsync<TJson>(
        GetPageRequest<int> x,
        ArgRequest Criteria,
        Func<ArgRequest, CancellationToken, Task<ResponseListJson<TJson>>> GetPageAsync
    ) {
        // With Page 2 and PageSize 50, Pages is 100 and PageEnd is 150, so the first request
        // covers document numbers 100 through 149 inclusive.
        var Pages = x.Page * x.PageSize;
        var PageEnd = (x.Page + 1) * x.PageSize;
        var Response = await GetPageAsync(ArgRequests.Aggregate([
            ArgRequests.PageViaOffset,
            ArgRequests.DocumentNumber.From(Pages, PageEnd - 1),
            ArgRequests.Take(x.PageSize),
            Criteria,
        ]), x.Token);
        // An empty window does not end the walk: the range from PageEnd onward is probed only to
        // decide whether more pages follow.
        var More = Response is { Data.Length: > 0 } || await GetPageAsync(ArgRequests.Aggregate([
            ArgRequests.PageViaOffset,
            ArgRequests.DocumentNumber.From(PageEnd),
            ArgRequests.Take(x.PageSize),
            Criteria,
        ]), x.Token) is { Data.Length: > 0 };
        // When GetPageAsync returns null, Values stays null.
        return new GetSearchResponse<TJson>() {
            Values = Response?.Data,
            More = More,
        };
    }
}
