/*
 * Retrieves matter details through the SOAP subscribe-matter service, one sync call per entry in
 * the matter id cache, with requests limited by the shared web request concurrency setting.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeapDesktop;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeMatter;

namespace UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;

class MatterDetailsQuery : ApiQuery<Sync>
{
    public required MatterIdCache Cache
        { protected get; init; }

    protected override async IAsyncEnumerable<Sync> GetValuesAsync(
        IApiClient ApiClient, CT Token)
    {
        // Each entry from the matter id cache is passed straight to SyncMatterAsync, and each
        // result is yielded as it arrives.
        await foreach (var Value in Cache.ConvertAsync(
            x => ApiClient.SubscribeMatter.Soap.SyncMatterAsync(x),
            () => AgentConcurrency.WebRequests))
            yield return Value;
    }
}
