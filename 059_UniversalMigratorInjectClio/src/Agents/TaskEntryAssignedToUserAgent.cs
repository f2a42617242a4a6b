/*
 * Adds a user as an assignee on an already-injected task, one assignment packet at a time. The
 * query is narrowed to assignments that point at users, and the task and user are turned into
 * their injected ids through the Tasks and Users maps. The task is then read fresh and written
 * back with the user added to its assignees. The returned result is the assigned user's id.
 */
namespace UniversalMigrator.Inject.Clio.Agents;

using CYNOVIA.Clio.Entities.Json;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

internal class TaskEntryAssignedToUserAgent
    : Agent<TaskEntryAssignedToEntityPacket, object, Include_TaskEntryAssignedToUser>
{
    /// <summary>
    /// Maps source task packets to the ids of the tasks already created for them.
    /// </summary>
    public required Map_Id_To_Result<TaskEntryPacket, long> Tasks
    { protected get; init; }

    public required Map_Id_To_Result<UserPacket, long> Users
    { protected get; init; }

    /// <summary>
    /// Assignments whose target is any other entity type are dropped from this agent's plan.
    /// </summary>
    protected override IQueryable<Frame<TaskEntryAssignedToEntityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<TaskEntryAssignedToEntityPacket>> DbSet)
    {
        return base.ActionPlanBuilder_ApplyFilter(DbSet)
            .Where(x => x.Final.AssignedTo.Type == MigrationDbContextTables.UserPacket);
    }

    protected override async Task<object> InjectItemAsync(Frame<TaskEntryAssignedToEntityPacket> Input, ConcurrentInjectorAgent9Context Context)
    {
        var Result = default(object);
        
        var TaskEntryId = StorageAccess.GetOrThrow(Input, Tasks, x => x.Final.TaskEntry.Id, x
            => x.Final.TaskEntry.Id);
        
        var AssignedToId = StorageAccess.GetOrThrow(Input, Users, x => x.Final.AssignedTo.Id, x
            => x.Final.AssignedTo.Id);
        
        var ApiClient = ApiClients.BestOrAny(Input.As_Enumerable())
                        ?? throw new NoValidApiClientException();

        // Read without the cache so the assignee list reflects the task's current state.
        var Task = await ApiClient.WithoutCaching.Tasks.GetItem.WithId(TaskEntryId).AsDataOrExceptionAsync().ErrorIfNullAsync();

        // The update replaces the whole assignee list, so it is rebuilt from the existing ids plus
        // this user. For example, a task assigned to 5 and 9 gets user 12 and is sent [5, 9, 12].
        var Assignees = Task.Assignees.EmptyIfNull().Select(x => x.Id).ToList();
        Assignees.Add(AssignedToId);
        
        await ApiClient.WithoutCaching.Tasks.UpdateItem.WithId(TaskEntryId).ByData(new TaskRequest
        {
            Assignees = Assignees,
        }).AsDataOrExceptionAsync();

        Result = AssignedToId;
        
        return Result;
    }
}
