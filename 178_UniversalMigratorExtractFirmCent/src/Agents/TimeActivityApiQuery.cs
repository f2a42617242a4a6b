/*
 * Lists time entries for every matter id held in the matter cache and returns them as one stream,
 * but only when the billing feature is on; both caches are required init properties, so they must
 * be set when the query is created.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.FirmCentral;
using UniversalMigrator.Connectivity.FirmCentral.TimeEntries.MatterTimeEntries;

namespace UniversalMigrator.Extract.FirmCentral.Agents;

internal class TimeActivityApiQuery : ApiQuery<MatterTimeEntryJson>
{
    protected override async IAsyncEnumerable<MatterTimeEntryJson> GetValuesAsync(ApiClient ApiClient,
        [EnumeratorCancellation] CancellationToken Token)
    {
        // Without billing, the query yields an empty sequence and sends no request.
        if (!this.Features.HasFeature_Billing)
            yield break;

        // One list request sequence is built per cached matter id, and MergeAsync combines them,
        // given the web request concurrency setting.
        await foreach (var Get in
            this.Cache.ById.Keys.Select(x => ApiClient.TimeActivities.ListAsync(x, Token))
                .MergeAsync(() => AgentConcurrency.WebRequests)
                .DefaultAwait())
            yield return Get;
    }

    public required MatterListApiCache Cache { protected get; init; }
    public required FeatureApiCache Features { protected get; init; }
}
