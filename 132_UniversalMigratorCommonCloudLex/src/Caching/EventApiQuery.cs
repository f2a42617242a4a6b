/*
 * Lists events through the API client's event query, passing a time twenty years after now and
 * copying the query with Threads set to AgentConcurrency.WebRequests.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.CloudLex;

namespace UniversalMigrator.Common.CloudLex.Caching
{
    public class EventApiQuery : ApiQuery<EventJson>
    {
        protected override IAsyncEnumerable<EventJson> GetValuesAsync(ApiClient ApiClient, UserJson User, CancellationToken Token)
            =>  ApiClient.Event.GetQueryAsync(DateTimeOffset.Now.AddYears(20)) with { Threads = AgentConcurrency.WebRequests };
    }
}
