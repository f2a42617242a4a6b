/*
 * Fetches full booth details by taking each summary in BoothSummaryApiCache and requesting that
 * booth by its Id.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.VFairs;

namespace UniversalMigrator.Common.VFairs.Caching;


public class BoothDetailApiQuery : ApiQuery<BoothDetailJson>
{
    public required BoothSummaryApiCache Cache { protected get; init; }

    protected override IAsyncEnumerable<BoothDetailJson> GetValuesAsync(ApiClient ApiClient, GetCurrentUserJson User, CancellationToken Token)
    {
        // Concurrency comes from AgentConcurrency.WebRequests. Null responses and details without
        // a Booth_Id are dropped.
        return Cache.Values
            .ToAsyncEnumerable()
            .ConvertAsync(async x => await ApiClient.Booths.GetAsync(x.Id, Token), () => AgentConcurrency.WebRequests)
            .WhereIsNotNull()
            .Where(x => x.Booth_Details?.Booth_Id is not null);
    }
}
