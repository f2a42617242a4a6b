/*
 * Collects timeline entries for a set of parent slug records: subclasses supply the parents and a
 * per-parent listing, and GetValuesAsync combines them into one stream.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common;
using UniversalMigrator.Connectivity.ClioGrow;

namespace UniversalMigrator.Common.ClioGrow.Caching;

public abstract class TimelineEntryApiQuery<TSlug> : ApiQuery<TimelineEntryJson>
    where TSlug : SlugJson
{
    protected abstract IEnumerable<TSlug> GetParents();

    protected abstract IAsyncEnumerable<TimelineEntryJson> GetChildren(
        ApiClient ApiClient,
        TSlug Input,
        CancellationToken Token
    );

    protected override IAsyncEnumerable<TimelineEntryJson> GetValuesAsync(
        ApiClient ApiClient,
        CancellationToken Token
    )
    {
        // Each parent maps to its own child stream, and MergeAsync combines those streams with
        // AgentConcurrency.WebRequests as the concurrency setting.
        return GetParents().ToAsyncEnumerable()
            .Select(x => GetChildren(ApiClient, x, Token))
            .MergeAsync(() => AgentConcurrency.WebRequests);
    }
}
