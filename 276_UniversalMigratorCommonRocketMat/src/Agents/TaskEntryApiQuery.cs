/*
 * Streams task entries by handing the API client's task entry query and the cancellation token to
 * the base class's GetValuesAsync overload.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Connectivity.RocketMatter;

namespace UniversalMigrator.Common.RocketMatter.Agents;

public class TaskEntryApiQuery : ApiQuery<TaskEntryJson>
{
    protected override IAsyncEnumerable<TaskEntryJson> GetValuesAsync(ApiClient ApiClient, CancellationToken Token)
    {
        return GetValuesAsync(ApiClient.TaskEntry.GetQuery(), Token);
    }
}
