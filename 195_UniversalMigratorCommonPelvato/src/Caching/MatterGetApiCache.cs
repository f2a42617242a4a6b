/*
 * Fetches the full record for each matter in MatterApiCache by its Id and caches the results by
 * string key.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Pelvato;

namespace UniversalMigrator.Common.Pelvato.Caching;

public class MatterGetApiCache : DictionaryApiCache<string, MatterGetJson>
{
    public required MatterApiCache Cache { protected get; init; }
    
    /// <summary>
    /// The ApiClient calls run through ConvertAsync, which is given AgentConcurrency.WebRequests
    /// through a delegate, and null responses are dropped.
    /// </summary>
    protected override IAsyncEnumerable<MatterGetJson> GetValuesAsync(ApiClient ApiClient) =>
        Cache.SafeValues
            .ToAsyncEnumerable()
            .ConvertAsync(x => ApiClient.Matter.GetAsync(x.Id),
                () => AgentConcurrency.WebRequests)
            .WhereIsNotNull();
}
