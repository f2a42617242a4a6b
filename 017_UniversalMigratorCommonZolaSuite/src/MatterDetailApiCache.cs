/*
 * Builds full matter records by requesting each value of the injected MatterSummaryApiCache
 * through the matter API, so that cache must be filled first.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.ZolaSuite;
using System.Linq;

namespace UniversalMigrator.Common.ZolaSuite.Agents;

public class MatterDetailApiCache : ApiCache<long, MatterJson> {
    public required MatterSummaryApiCache Cache { protected get; init; }
    protected override async IAsyncEnumerable<MatterJson> GetValuesAsync(ApiClient ApiClient) {
        await using var x =
            Cache.SafeValues
                 .ToAsyncEnumerable()
                 .ConvertAsync(x => ApiClient.Matter.GetAsync(x),
                               () => AgentConcurrency.WebRequests)
                 .WhereIsNotNull()
                 .DefaultAwait()
                 .GetAsyncEnumerator();

        // Manual enumeration with await using disposes the enumerator on completion or early exit.
        while (await x.MoveNextAsync())
            yield return x.Current;
    }
}
