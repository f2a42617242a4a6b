/*
 * Lists participating contacts for every matter in MatterSummaryApiCache, making one API call per
 * MatterId with concurrency capped by AgentConcurrency.WebRequests.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.ZolaSuite;
using System.Collections.Immutable;

namespace UniversalMigrator.Common.ZolaSuite.Agents;

public class MatterParticipatingContactApiQuery : ApiQuery<MatterParticipatingContactJson> {
    public required MatterSummaryApiCache Cache { protected get; init; }
    protected override IAsyncEnumerable<MatterParticipatingContactJson> GetValuesAsync(ApiClient ApiClient, CancellationToken Token) =>
        Cache.ConvertAsync(x => ApiClient.MatterParticipatingContacts.ListAsync(x.MatterId),
                           () => AgentConcurrency.WebRequests)
             .WhereIsNotNull()
             .SelectMany(x => x.ToAsyncEnumerable());
}
