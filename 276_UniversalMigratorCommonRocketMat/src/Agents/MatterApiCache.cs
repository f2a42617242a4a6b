/*
 * Fills a long-keyed matter cache by fetching the full matter record for each item in the matter
 * report cache, one lookup per report item, under the Fragile concurrency limit.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.RocketMatter;

namespace UniversalMigrator.Common.RocketMatter.Agents;

public class MatterApiCache
    : DictionaryApiCache<long, MatterJson>
{
    public required MatterReportItemApiCache Matters
    {
        protected get;
        init;
    }

    protected override async IAsyncEnumerable<MatterJson> GetValuesAsync()
    {
        // Without a default client nothing is yielded.
        if (ApiClients.DefaultClient is ApiClient ApiClient)
        {
            // WhereIsNotNull drops report items whose lookup returned null, so they are skipped
            // and do not stop the load.
            await foreach (MatterJson Matter in Matters.SafeValues
                .ToAsyncEnumerable()
                .ConvertAsync(Concurrent_Http_Requests,
                    x => ApiClient.Matter.TryGetAsync(x.Matter_MatterLinkId),
                    () => AgentConcurrency.Fragile)
                .WhereIsNotNull())
            {
                yield return Matter;
            }
        }
    }
}
