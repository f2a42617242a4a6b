/*
 * Assigns a migrated task entry to a migrated user on the target system. The source ids of both
 * are resolved to target ids through the TaskEntries and Users maps, and a staff list holding that
 * one user is sent. The result is keyed by the task entry's id.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.ZenleVik;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.ZenleVik.Agents;

internal class TaskEntryAssignedToUserAgent : Agent<TaskEntryAssignedToEntityPacket, Include_TaskEntryAssignedToUser, JsonBase<long>>
{
    public required Map_Id_To_Result<TaskEntryPacket, long> TaskEntries { protected get; init; }
    public required Map_Id_To_Result<UserPacket, long> Users { protected get; init; }

    protected override async Task<JsonBase<long>?> InjectItemAsync(Frame<TaskEntryAssignedToEntityPacket> Input, ConcurrentInjectorAgent9Context Context, ApiClient ApiClient, UserJson? User)
    {
        var TaskEntryId = StorageAccess.GetOrThrow(Input, Input => Input.Final.TaskEntry.Id, TaskEntries);
        // The assignee's type is checked against a list holding only the user-packet table, before
        // the Users lookup runs.
        StorageAccess.AssertIfInvalid(Input, Input => Input.Final.AssignedTo.Type, [MigrationDbContextTables.UserPacket]);
        var AssignedToId = StorageAccess.GetOrThrow(Input, Input => Input.Final.AssignedTo.Id, Users);

        var Request = new TaskEntryCommand
        {
            Staff = ImmutableList.Create(new IdCommand { Id = AssignedToId })
        }.WithMeta(Context.Logger, Input.Final, Users);

        var Response = await Concurrent_Http_Requests.InvokeAsync(() => ApiClient.TaskEntryAssignedToUser(TaskEntryId).InsertAsync(Request));
        // A null response falls back to a result carrying the task entry's target id.
        return Response ?? new JsonBase<long> { Id = TaskEntryId };
    }
}
