/*
 * Fetches notes for every matter in the matter cache, keeping only notes whose source is not the
 * system. Each matter gets its own paged search queued under ActionLimit. The searches run
 * concurrently up to AgentConcurrency.WebRequests, and their pages are flattened into one stream.
 */
using CYNOVIA.FenviRex;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Common.FenviRex.Agents
{
    public class MatterNoteApiQuery
        : ApiQuery<long, MatterNoteJson>
    {
        public required MatterApiCache Cache { protected get; init; }

        protected override IAsyncEnumerable<MatterNoteJson> GetValuesAsync(ApiClient ApiClient, CancellationToken Token)
            => Cache.SafeValues
            .Select(x => ApiClient.MatterNote
            .LinearSearchAsync
            (
                [
                    SearchConditions.MatterId(x.Id),
                    SearchConditions.Source_IsNot_System(),
                ])
            .AsPagesAsync()
            .WithQueue(ActionLimit))
            .MergeAsync(() => AgentConcurrency.WebRequests)
            .SelectMany();
    }
}
