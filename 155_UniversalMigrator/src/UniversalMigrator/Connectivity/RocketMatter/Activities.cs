/*
 * Reads a matter's activities page by page from two POST routes, one for recent other activities
 * and one for recent billable ones. Both turn the page number into Skip and Take values. Each
 * returns the response's data array, or null when no response comes back.
 */
namespace UniversalMigrator.Connectivity.RocketMatter;

public abstract class ActivityEndpoint_Base : PageEndpoint<long, ActivityJson>
{
    public required long MatterId { get; init; }
}

public class ActivityEndpoint_Other : ActivityEndpoint_Base
{
    public override async Task<ImmutableArray<ActivityJson>?> GetPageAsync(long Page, bool? ThrowOnException, CancellationToken Token)
    {
        // Skip is PageSize * Page, so page 0 starts at 0 and page 3 starts at three times
        // PageSize. Page is always sent as 1, whatever page is asked for, so the offset comes from
        // Skip alone.
        var Request = new
        {
            Skip = SearchRequests.PageSize * Page,
            Take = SearchRequests.PageSize,
            Page = 1,
            MatterId
        };
        var URI = "/GetOtherRecent";
        var Response = await ApiClient.SendResponseAsync<ActivityListResponseJson>(HttpMethod.Post, URI, Request, ThrowOnException, Token);
        return Response?.Data;
    }
}

public class ActivityEndpoint_Billable : ActivityEndpoint_Base
{
    public override async Task<ImmutableArray<ActivityJson>?> GetPageAsync(long Page, bool? ThrowOnException, CancellationToken Token)
    {
        // Uses the same Skip, Take and MatterId values as the other-activities request, but nests
        // them inside a Search object in the body.
        var Request = new
        {
            Search = new
            {
                Skip = SearchRequests.PageSize * Page,
                Take = SearchRequests.PageSize,
                MatterId
            }
        };
        var URI = "/GetRecentBillable";
        var Response = await ApiClient.SendResponseAsync<ActivityListResponseJson>(HttpMethod.Post, URI, Request, ThrowOnException, Token);
        return Response?.Data;
    }
}
