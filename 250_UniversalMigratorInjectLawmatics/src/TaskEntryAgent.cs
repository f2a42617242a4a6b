/*
 * Builds a task command from one task entry packet's final values and upserts it through the task
 * entry API, returning the API's response. Priority, completion and due date are derived here,
 * while metadata is attached using the user result map.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.Lawmatics.Agents;

using Connectivity.Lawmatics;
using Storage.InMemory;

internal class TaskEntryAgent : Agent<TaskEntryPacket, Include_TaskEntry, JsonBase>
{
  public required Map_Id_To_Result<UserPacket, string> UserResults
  {
    protected get;
    init;
  }

  protected override async Task<JsonBase> InjectItemAsync(Frame<TaskEntryPacket> Input,
    ConcurrentInjectorAgent9Context Context, AgentContext AgentContext)
  {
    // Any priority outside Low, Medium and High falls back to Medium.
    var priority = Input.Final.Priority switch
    {
      TaskEntryPacketPriority.Low => TaskJsonPriority.Low,
      TaskEntryPacketPriority.Medium => TaskJsonPriority.Medium,
      TaskEntryPacketPriority.High => TaskJsonPriority.High,
      _ => TaskJsonPriority.Medium,
    };

    // Only the Completed_or_Closed stage marks the task done, and every other stage leaves it
    // open.
    var done = Input.Final.Stage == TaskEntryPacketStage.Completed_or_Closed;

    // When the packet has no due time, the due date becomes the current time at the moment this
    // runs.
    var t1 = new TaskCommand()
    {
      Name = Input.Final.Subject_Computed(),
      Description = Input.Final.Description_Computed(),
      Done = done,
      Priority = priority,
      Due_Date = Input.Final.Due.At ?? DateTimeOffset.Now
    };
    
    var t2 = t1.WithMeta(Input.Final, UserResults);
    var result = await AgentContext.ApiClient.TaskEntry.UpsertItemAsync(Input.Result.Id, t2).DefaultAwait();
    
    return result;
  }
}
