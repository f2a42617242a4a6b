/*
 * Builds the matter-to-content-package lookup by calling the matter API once for each non-null id
 * in MatterIdCache and yielding each id paired with its fetched package.
 */
using UniversalMigrator.Connectivity.LeapDesktop;

namespace UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;

internal class MatterContentPackageApiCache : DictionaryApiCache<string, ContentPackage, (string MatterId, ContentPackage ContentPackage)>
{
    public required MatterIdCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<(string, ContentPackage)> GetValuesAsync(IApiClient ApiClient)
    {
        // The tuple keeps the requesting id next to its package, and AgentConcurrency.WebRequests
        // is passed to ConvertAsync as a delegate.
        await foreach (var item in Cache.Values.ToAsyncEnumerable().WhereIsNotNull().ConvertAsync(async x => (MatterId: x, ContentPackage: await ApiClient.Matter.GetContentPackageAsync(x)), () => AgentConcurrency.WebRequests))
            yield return item;
    }
}
