/*
 * Fetches anticipated-disbursement lists by making one API list request for each matter ID in the
 * cache and yielding every response.
 */
namespace UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;

class AnticipatedDisbursementApiQuery : ApiQuery<ListAnticipatedDisbursementResponseJson>
{
    public required MatterIdCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<ListAnticipatedDisbursementResponseJson> GetValuesAsync(IApiClient ApiClient, CancellationToken Token)
    {
        // Request concurrency comes from AgentConcurrency.WebRequests, passed as a delegate.
        await foreach (ListAnticipatedDisbursementResponseJson Value in Cache.SafeValues.ToAsyncEnumerable()
            .ConvertAsync(x => ApiClient.AnticipatedDisbursement.ListAsync(x, Token), () => AgentConcurrency.WebRequests)!)
            yield return Value;
    }
}
