/*
 * Streams the content package for each non-null matter id in MatterIdCache, with one API call per
 * id, for MatterPackageCache to consume.
 */
using UniversalMigrator.Connectivity.LeapDesktop;

namespace UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;

internal class MatterPackageQuery : ApiQuery<ContentPackage>
{
    public required MatterIdCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<ContentPackage> GetValuesAsync(IApiClient ApiClient, CancellationToken Token)
    {
        // The matter id is paired with its package during the fetch but dropped on yield;
        // MatterPackageCache recovers it by deserializing the package.
        await foreach (var item in Cache.Values.ToAsyncEnumerable().WhereIsNotNull().ConvertAsync(async x => (MatterId: x, ContentPackage: await ApiClient.Matter.GetContentPackageAsync(x)), () => AgentConcurrency.WebRequests))
            yield return item.ContentPackage;
    }
}
