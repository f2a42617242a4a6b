/*
 * Supplies the timeline base class with matters from the matter ID cache as parents, and lists
 * each matter's timeline entries through the API client's timeline endpoint for that slug record.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Connectivity.ClioGrow;

namespace UniversalMigrator.Common.ClioGrow.Caching;

public class MatterTimelineEntryApiQuery : TimelineEntryApiQuery<SlugJson<MatterJson>>
{
    public required MatterIdApiCache Cache {protected get; init;}

    protected override IEnumerable<SlugJson<MatterJson>> GetParents()
    {
        return Cache.SafeValues;
    }

    protected override IAsyncEnumerable<TimelineEntryJson> GetChildren(
        ApiClient ApiClient,
        SlugJson<MatterJson> Input,
        CancellationToken Token
    )
    {
        return ApiClient.TimelineEntry(Input).ListAsync(Token);
    }
}
