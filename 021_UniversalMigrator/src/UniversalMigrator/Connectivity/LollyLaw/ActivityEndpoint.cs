/*
 * Pages through activity records. GetQuery wraps GetPageAsync in a page walker, and each page is
 * one authenticated GET on the API host, sorted by modifiedDate with reverse set to true.
 */
namespace UniversalMigrator.Connectivity.LollyLaw;

public class ActivityEndpoint
    : Endpoint<ActivityJson>, IQueryEndpoint<ActivityJson>
{
    public ConcurrentPageWalker<ActivityJson> GetQuery()
    {
        ConcurrentPageWalker<long, ActivityJson> ret = new();

        // The walker supplies the page number, page size and token for each page. A null response,
        // or a response with no Data, is passed to FromValue as null.
        ret.GetPageAsync = async x =>
        {
            var Result = await GetPageAsync(x.Page, x.PageSize, x.Token).DefaultAwait();

            return GetPageResponse<ActivityJson>.FromValue(Result?.Data);
        };

        return ret;
    }

    public Task<ListResponseJson<ActivityJson>?> GetPageAsync(long Page, long Size, Token Token = default)
    {
        string RequestUri = ApiClient.Shard.ApiHost.AbsoluteUri("/activity/query",
            [
                ("pageNumber", $"{Page}"),
                ("pageSize", $"{Size}"),
                ("sort", "modifiedDate"),
                ("reverse", true.ToString()),
            ]);

        IHttpRequestMessageBuilder Message = ApiClient.AuthenticatedBuilder
            .HttpGet()
            .Uri(RequestUri);

        return AcceptJsonAsync<ListResponseJson<ActivityJson>?>(ApiClient.DefaultSender, Message, Token);
    }
}
