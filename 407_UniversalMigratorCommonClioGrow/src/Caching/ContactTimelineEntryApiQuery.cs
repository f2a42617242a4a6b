/*
 * Supplies the timeline base class with contacts from the contact ID cache as parents, and lists
 * each contact's timeline entries through the API client's timeline endpoint for that slug record.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Connectivity.ClioGrow;

namespace UniversalMigrator.Common.ClioGrow.Caching;

public class ContactTimelineEntryApiQuery : TimelineEntryApiQuery<SlugJson<ContactJson>>
{
    public required ContactIdApiCache Cache {protected get; init;}

    protected override IEnumerable<SlugJson<ContactJson>> GetParents()
    {
        return Cache.SafeValues;
    }

    protected override IAsyncEnumerable<TimelineEntryJson> GetChildren(
        ApiClient ApiClient,
        SlugJson<ContactJson> Input,
        CancellationToken Token
    )
    {
        return ApiClient.TimelineEntry(Input).ListAsync(Token);
    }
}
