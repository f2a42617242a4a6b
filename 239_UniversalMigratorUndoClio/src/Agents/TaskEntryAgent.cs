/*
 * Deletes task entries from the target by id, one item per call. The delete bypasses the cache,
 * and its reply is converted to JSON or an exception and then discarded.
 */
using CYNOVIA.Clio.Caching;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Undo.Clio.Agents;

internal class TaskEntryAgent : Agent<TaskEntryPacket, long, Include_TaskEntry>
{
    protected override async Task DeleteItemAsync(Frame<TaskEntryPacket> Input, ConcurrentInjectorAgent9Context Context,
        CachedApiClient ApiClient, long Id)
        => (await ApiClient.Tasks.WithoutCaching.DeleteItem.WithId(Id).InvokeAsync().AsJsonOrExceptionAsync()).Ignore();
}
