/*
 * Streams task entries by giving a page walker a callback that fetches one page from
 * CaseEndpoints/TaskSet.aspx. PageAsync turns the page number and size into a query string and
 * flattens NewTaskList into an immutable array.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.ZolaSuite;

public class TaskEntryEndpoint : Endpoint, IQueryEndpoint<TaskEntryJson>
{
    public ConcurrentPageWalker<TaskEntryJson> GetQueryAsync()
    {
        ConcurrentPageWalker<long, TaskEntryJson> query_walker = new();
        query_walker.GetPageAsync = async x =>
        {
            ImmutableArray<TaskEntryJson> page_values = await PageAsync(x.Page, x.PageSize, x.Token);

            GetPageResponse<TaskEntryJson> ret = new()
            {
                Values = page_values
            };

            return ret;
        };

        return query_walker;
    }

    public async Task<ImmutableArray<TaskEntryJson>> PageAsync(
        long PageIndex, long? PageSize = default, CancellationToken Token = default)
    {
        // With no size given, pages of 10000 are requested.
        PageSize ??= 10000;

        // Page indices are zero-based here but the server's pageindex is one-based, so page 0 is
        // sent as pageindex=1.
        var uri = AbsoluteUri(
            $@"CaseEndpoints/TaskSet.aspx?pageindex={PageIndex + 1}&pagesize={PageSize}");

        return ((await ApiClient.GetUriAsync<TaskEntryContainerJson>(uri, Token))
            ?.NewTaskList)
            .EmptyIfNull()
            .Select(x => x)
            .ToImmutableArray();
    }
}
