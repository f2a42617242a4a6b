/*
 * Fetches custom field instances for every matter in the matter cache. Each matter gets its own
 * paged search filtered by its Id and queued under ActionLimit. The searches run concurrently up
 * to AgentConcurrency.WebRequests, and their pages are flattened into one stream.
 */
using CYNOVIA.FenviRex;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Common.FenviRex.Agents
{
    public class MatterCustomFieldInstanceApiQuery
        : ApiQuery<string, MatterCustomFieldInstanceJson>
    {
        public required MatterApiCache Cache { protected get; init; }

        protected override IAsyncEnumerable<MatterCustomFieldInstanceJson> GetValuesAsync(ApiClient ApiClient, CancellationToken Token)
            => Cache.SafeValues
            .Select(x => ApiClient.MatterCustomFieldInstance
            .LinearSearchAsync
            (
                [
                    SearchConditions.MatterId(x.Id),
                ])
            .AsPagesAsync()
            .WithQueue(ActionLimit))
            .MergeAsync(() => AgentConcurrency.WebRequests)
            .SelectMany();
    }
}
