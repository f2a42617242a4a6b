/*
 * Lists task entries through the API client's task entry query, copied with Threads set to
 * AgentConcurrency.WebRequests, the same setting EventApiQuery uses.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.CloudLex;

namespace UniversalMigrator.Common.CloudLex.Caching
{
    public class TaskEntryApiQuery : ApiQuery<TaskEntryJson>
    {
        protected override IAsyncEnumerable<TaskEntryJson> GetValuesAsync(ApiClient ApiClient, UserJson User, CancellationToken Token)
            =>  ApiClient.TaskEntry.GetQueryAsync() with { Threads = AgentConcurrency.WebRequests };
    }
}
