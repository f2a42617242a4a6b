/*
 * Lists feed entries through page-based requests, adding a creation-date filter to each page's
 * form arguments.
 */
namespace UniversalMigrator.Connectivity.PracticePanther.Unofficial;

public class FeedEndpoint : JsonEndpoint<FeedListJson>
{
    public FeedEndpoint(ApiClient ApiClient)
        : base(ApiClient,ApiClient.Shard.FeedListApi)
    {
    }
    /// <summary>
    /// Listing goes through PageListAsync instead of the base ListAsync.
    /// </summary>
    public override IAsyncEnumerable<FeedListJson> ListAsync()
    => PageListAsync();
    protected override IDictionary<string, string> PageAsyncArgs(long Page = 1, long PageSize = 99999)
    {
        var args = base.PageAsyncArgs(Page,PageSize);
        // The creation filter spans from a fixed early day up to the present.
        args["filterOpts[CreatedFrom]"] = "2000-01-01";
        // The upper bound is tomorrow's UTC date, formatted with the invariant culture, so entries
        // created today are included. For example, a run during UTC day D sends D+1.
        args["filterOpts[CreatedTo]"] = DateTime.UtcNow.AddDays(1).ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
        return args;
    }
}
