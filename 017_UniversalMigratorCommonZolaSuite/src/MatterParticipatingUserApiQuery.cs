/*
 * Lists participating users for every matter in MatterSummaryApiCache, making one API call per
 * MatterId with concurrency capped by AgentConcurrency.WebRequests.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.ZolaSuite;

namespace UniversalMigrator.Common.ZolaSuite.Agents;

public class MatterParticipatingUserApiQuery : ApiQuery<MatterParticipatingUserJson> {
    public required MatterSummaryApiCache Cache { protected get; init; }
    protected override IAsyncEnumerable<MatterParticipatingUserJson> GetValuesAsync(ApiClient ApiClient, CancellationToken Token) =>
        Cache.ConvertAsync(x => ApiClient.MatterParticipatingUsers.ListAsync(x.MatterId),
                           () => AgentConcurrency.WebRequests)
             .WhereIsNotNull()
             .SelectMany(x => x.ToAsyncEnumerable());
}
