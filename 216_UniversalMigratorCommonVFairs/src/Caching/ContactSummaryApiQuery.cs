/*
 * Streams contact page items from the contacts query, with its thread count set to
 * AgentConcurrency.WebRequests.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.VFairs;

namespace UniversalMigrator.Common.VFairs.Caching;


public class ContactSummaryApiQuery : ApiQuery<ContactPageJsonItem>
{
    protected override IAsyncEnumerable<ContactPageJsonItem> GetValuesAsync(ApiClient ApiClient, GetCurrentUserJson User, CancellationToken Token)
    {
        var Result = ApiClient.Contacts.GetQueryAsync();

        // The with expression yields a copy of the query record that differs only in Threads.
        return Result with
        {
            Threads = AgentConcurrency.WebRequests,
        };
    }
}
