/*
 * Streams the anticipated-disbursement list for every matter id in the shared MatterIdCache from
 * the API, leaving out null responses.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeapDesktop;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;

internal class AnticipatedDisbursementQuery
    : ApiQuery<ListAnticipatedDisbursementResponseJson>
{
    public required MatterIdCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<ListAnticipatedDisbursementResponseJson> GetValuesAsync(
        IApiClient ApiClient,
        CancellationToken Token)
    {
        // An empty cache yields nothing; the concurrency limit goes in as a delegate, so
        // ConvertAsync reads AgentConcurrency.WebRequests itself rather than getting a value fixed
        // here.
        await foreach (var x in Cache.Values.ToAsyncEnumerable()
            .ConvertAsync(
                async x => await ApiClient.AnticipatedDisbursement.ListAsync(
                    x
                ),
                () => AgentConcurrency.WebRequests)
            .WhereIsNotNull())
        {
            yield return x;
        }
    }
}
