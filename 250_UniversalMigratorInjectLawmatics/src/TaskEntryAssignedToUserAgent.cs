/*
 * Assigns one user to a task that already has a stored result. It reads the task's stored id and
 * the assignee's stored id, checks that the assignee is a user, then updates that task with the
 * single user id.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Lawmatics.Agents;

using Connectivity.Lawmatics;
using System.Collections.Immutable;
using Storage;

internal class TaskEntryAssignedToUserAgent : Agent<TaskEntryAssignedToEntityPacket, Include_TaskEntryAssignedToUser, JsonBase>
{
  public required Map_Id_To_Result<TaskEntryPacket, string> Tasks
  {
    protected get;
    init;
  }

  public required Map_Id_To_Result<UserPacket, string> Users
  {
    protected get;
    init;
  }

  protected override async Task<JsonBase> InjectItemAsync(Frame<TaskEntryAssignedToEntityPacket> Input,
    ConcurrentInjectorAgent9Context Context, AgentContext AgentContext)
  {
    // The task's stored id comes from the task map, keyed by the packet's task entry id.
    var taskId = StorageAccess.GetOrThrow(Input,
      Tasks, x => x.Final.TaskEntry.Id,
      x => x.Final.TaskEntry.Id);
    
    // Only assignees whose type is the user table are accepted, and this check runs before the
    // user map is read.
    StorageAccess.AssertIfInvalid(Input, x => x.Final.AssignedTo.Type,
      x => x.Final.AssignedTo.Type, [MigrationDbContextTables.UserPacket]);

    var user1Id = StorageAccess.GetOrThrow(Input,
      Users, x => x.Final.AssignedTo.Id,
      x => x.Final.AssignedTo.Id);
    
    // Only User_Ids is set, so this update carries the assignee list alone, holding just this one
    // user.
    var t1 = new TaskCommand()
    {
      User_Ids = ImmutableList<string>.Empty.Add(user1Id),
    };
    // Uses update rather than upsert, targeting the existing task through its mapped id.
    var result = await AgentContext.ApiClient.TaskEntry.UpdateItemAsync(taskId, t1).DefaultAwait();
    
    return result;
  }
}
