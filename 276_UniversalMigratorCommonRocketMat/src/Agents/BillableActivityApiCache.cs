/*
 * Fills a dictionary cache with billable activity records, issuing one Activities_Billable list
 * call per matter in the Matters cache through the default API client.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using UniversalMigrator.Connectivity.RocketMatter;

namespace UniversalMigrator.Common.RocketMatter.Agents;

public class BillableActivityApiCache : DictionaryApiCache<long, Connectivity.RocketMatter.ActivityJson>
{
    public required MatterReportItemApiCache Matters { protected get; init; }

    protected override async IAsyncEnumerable<Connectivity.RocketMatter.ActivityJson> GetValuesAsync()
    {
        // With no default client, the stream ends at once and the cache receives no values instead
        // of failing.
        if (ApiClients.DefaultClient is not { } ApiClient)
            yield break;

        // Same merged, concurrency-limited fan-out over matter link ids as the other activity
        // query.
        await foreach (var leadItem in Matters.SafeValues.Select(x => ApiClient.Activities_Billable(x.Matter_MatterLinkId).ListAsync()).MergeAsync(Concurrent_Http_Requests, () => UniversalMigrator.Agents.AgentConcurrency.WebRequests).DefaultAwait())
            yield return leadItem;
    }
}
