/*
 * Lists timeline entries for one matter. The path joins the matter item path, ParentId's slug and
 * the timeline entries suffix, so ParentId must be set at construction.
 */
namespace UniversalMigrator.Connectivity.ClioGrow;

public class MatterTimelineEntryEndpoint : TimelineEntryEndpoint
{
    public override IAsyncEnumerable<TimelineEntryJson> ListAsync([System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken Token = default)
    {
        return ListTimelineEntriesAsync(Constants.V2ApiMatterItemPath + ParentId.Slug + Constants.V2ApiTimelineEntriesPath, ParentId, Token);
    }
}
