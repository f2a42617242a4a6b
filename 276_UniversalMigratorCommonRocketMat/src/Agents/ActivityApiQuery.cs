/*
 * Streams activity records for every matter in the Matters cache, issuing one Activities_Other
 * list call per matter link id through the API client the caller supplies.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading;
using UniversalMigrator.Connectivity.RocketMatter;

namespace UniversalMigrator.Common.RocketMatter.Agents;

public class ActivityApiQuery : ApiQuery<Connectivity.RocketMatter.ActivityJson>
{
    public required MatterReportItemApiCache Matters { protected get; init; }

    protected override async IAsyncEnumerable<Connectivity.RocketMatter.ActivityJson> GetValuesAsync(ApiClient ApiClient, CancellationToken Token)
    {
        // The per-matter streams are merged, not read one after another, so requests overlap
        // within the limits set by Concurrent_Http_Requests and AgentConcurrency.WebRequests.
        await foreach (var leadItem in Matters.SafeValues.Select(x => ApiClient.Activities_Other(x.Matter_MatterLinkId).ListAsync()).MergeAsync(Concurrent_Http_Requests, () => UniversalMigrator.Agents.AgentConcurrency.WebRequests).DefaultAwait())
            yield return leadItem;
    }
}
