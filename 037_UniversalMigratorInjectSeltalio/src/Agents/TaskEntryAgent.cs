/*
 * Sends each task entry to the target system as a task. An API client is chosen for the frame, an
 * owner is resolved from three user lookups, and priority and stage are translated through the
 * picklist caches. A TaskCommand is then upserted under the frame's existing result id.
 */
namespace UniversalMigrator.Inject.Seltalio.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Lookups;
using UniversalMigrator.Common.Seltalio.Agents;
using UniversalMigrator.Common.Salesforce.Agents;
using UniversalMigrator.Connectivity.Seltalio;
using UniversalMigrator.Connectivity.Seltalio.Json;
using UniversalMigrator.Connectivity.SalesForceBase.Json;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

internal class TaskEntryAgent : Agent<TaskEntryPacket, TaskJson, Include_TaskEntry>
{
  public required Map_Id_To_Result<UserPacket, string> Users { protected get; init; }
  public required Map_TaskEntryId_To_AssignedToUserId TaskEntriesAssignedToUsers { protected get; init; }
  public required TaskPriorityPicklistCache TaskPriorities { protected get; init; }
  public required TaskStatusPicklistCache TaskStatuses { protected get; init; }

  protected override async Task<TaskJson> InjectItemAsync(Frame<TaskEntryPacket> Input, ConcurrentInjectorAgent9Context Context)
  {
    var x = ((UserApiClientLookup<UserJson, ApiClient, string>)this.ApiClients).BestOrAny([Input]);
    if ( x != null )
    {
      // Takes the assigned-user id recorded for this entry and resolves it to that user's injected
      // id, throwing FrameExceptions.MissingUser if the user has no result.
      var 製作者Id = this.TaskEntriesAssignedToUsers.Key_To_Values[Input.Id].Coalesce();
      var 製作者名 = this.Users.Id_To_Value.GetIfPresentOrThrow(製作者Id, FrameExceptions.MissingUser);
      var 製作者名2 = this.StorageAccess.GetIfPresentOrThrow(Input, this.Users, x => x.Final.Created.By.Id, x => x.Final.Created.By.Id);
      var 製作者名3 = this.StorageAccess.GetIfPresentOrThrow(Input, this.Users, x => x.Final.Updated.By.Id, x => x.Final.Updated.By.Id);
      // The order sets precedence: the assigned user first, then the creator, then the last
      // updater. Blank candidates are skipped, and OwnerId is null if all are blank.
      var 製作者名4 = new[] { 製作者名, 製作者名2, 製作者名3 }.WhereIsNotBlank().FirstOrDefault();

      // Only Low and High map explicitly, and any other value falls back to Normal. A missing
      // cache item yields null.
      var priority = Input.Final.Priority switch
      {
        TaskEntryPacketPriority.Low => this.TaskPriorities.Item_Low?.Value,
        TaskEntryPacketPriority.High => this.TaskPriorities.Item_High?.Value,
        _ => this.TaskPriorities.Item_Normal?.Value,
      };

      // Complete is the only stage mapped to the complete status, and every other stage becomes
      // Incomplete.
      var status = Input.Final.Stage switch
      {
        TaskEntryPacketStage.Complete => this.TaskStatuses.Item_Complete?.Value,
        _ => this.TaskStatuses.Item_Incomplete?.Value,
      };
      var command = new TaskCommand
      {
        OwnerId = 製作者名4,
        Subject = Input.Final.Subject_Computed(),
        Description = Input.Final.Description_Computed(),
        ActivityDate = Input.Final.Due.At,
        Priority = priority,
        Status = status,
      };

      var created = await x.Task!.UpsertDynamicAsync(Input.Result!.Id, command).DefaultAwait();
      return created;
    }
    return null!;
  }
}
