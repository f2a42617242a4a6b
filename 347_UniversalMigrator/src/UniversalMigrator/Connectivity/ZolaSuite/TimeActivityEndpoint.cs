/*
 * Streams time activities through a page walker whose page size comes from GetPageSize, before the
 * fetch callback is attached. Each page is read from CaseEndpoints/WorkHistory.aspx across all
 * entity groups.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.ZolaSuite;

public class TimeActivityEndpoint : Endpoint, IQueryEndpoint<TimeActivityJson>
{
    public ConcurrentPageWalker<TimeActivityJson> GetQueryAsync()
    {
        ConcurrentPageWalker<long, TimeActivityJson> query_walker = new();
        query_walker.PageSize = GetPageSize();

        query_walker.GetPageAsync = async x =>
        {
            ImmutableArray<TimeActivityJson> page_values = await PageAsync(x.Page, x.PageSize, x.Token);

            GetPageResponse<TimeActivityJson> ret = new()
            {
                Values = page_values
            };

            return ret;
        };

        return query_walker;
    }

    public async Task<ImmutableArray<TimeActivityJson>> PageAsync(long PageIndex, long PageSize,
        CancellationToken Token = default)
    {
        // pageindex is one-based, so walker page 2 is sent as pageindex=3.
        var uri =
            AbsoluteUri(
                $@"CaseEndpoints/WorkHistory.aspx?pageindex={PageIndex + 1}&pagesize={PageSize}&entitygroup=all");

        TimeEntryContainerJson? response = await ApiClient.GetUriAsync<TimeEntryContainerJson>(uri, Token);
        // A null response or null ClientTimeInfoList yields an empty array, which the walker
        // receives as an empty page.
        ImmutableArray<TimeActivityJson> ret = (response?.ClientTimeInfoList).EmptyIfNull()
            .Select(x => x)
            .ToImmutableArray();

        return ret;
    }
}
