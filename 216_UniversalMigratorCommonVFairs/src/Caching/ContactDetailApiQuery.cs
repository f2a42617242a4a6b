/*
 * Fetches each contact's dynamic record by Id, driven by the summaries held in
 * ContactSummaryApiCache.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.VFairs;

namespace UniversalMigrator.Common.VFairs.Caching;


public class ContactDetailApiQuery : ApiQuery<DynamicContactJson>
{
    public required ContactSummaryApiCache Cache { protected get; init; }

    protected override IAsyncEnumerable<DynamicContactJson> GetValuesAsync(ApiClient ApiClient, GetCurrentUserJson User, CancellationToken Token)
    {
        // Lookups run with concurrency from AgentConcurrency.WebRequests. Contacts whose lookup
        // returns null are skipped.
        return Cache.Values
            .ToAsyncEnumerable()
            .ConvertAsync(async x => await ApiClient.Contacts.GetDynamicAsync(x.Id, Token), () => AgentConcurrency.WebRequests)
            .WhereIsNotNull();
    }
}
