using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.CloudLex;

namespace UniversalMigrator.Common.CloudLex.Caching;

public class MatterSummaryApiQuery : ApiQuery<MatterSummaryJson>
{
    protected override IAsyncEnumerable<MatterSummaryJson> GetValuesAsync(ApiClient ApiClient, UserJson User, CancellationToken Token)
        => ApiClient.Matter.GetQueryAsync() with { Threads = AgentConcurrency.WebRequests };
}

/// <summary>
/// The rows of the matter grid by id; the matter queries read each matter's details, notes and
/// participants from them.
/// </summary>
public class MatterSummaryApiCache : AsyncDictionary<long, MatterSummaryJson, MatterSummaryJson>.FromQuery<MatterSummaryApiQuery>
{
}
