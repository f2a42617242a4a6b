/*
 * Requests the office ledger details for every matter id in the shared MatterIdCache from the API
 * and streams back the responses that are not null.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeapDesktop;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;

internal class MatterOfficeLedgerAccountDetailsQuery
    : ApiQuery<OfficeLedgerResponseJson>
{
    /// <summary>
    /// Must be set when the query is created, and only this class and its subclasses can read it.
    /// </summary>
    public required MatterIdCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<OfficeLedgerResponseJson> GetValuesAsync(
        IApiClient ApiClient,
        CancellationToken Token)
    {
        // Each cached matter id leads to one GetAsync call, and AgentConcurrency.WebRequests
        // limits how many calls run at once.
        await foreach (var x in Cache.Values.ToAsyncEnumerable()
            .ConvertAsync(
                async x => await ApiClient.OfficeLedger.GetAsync(
                    x
                ),
                () => AgentConcurrency.WebRequests)
            .WhereIsNotNull())
        {
            yield return x;
        }
    }
}
