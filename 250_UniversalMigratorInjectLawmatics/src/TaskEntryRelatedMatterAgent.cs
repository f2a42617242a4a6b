/*
 * For each task-relation frame whose related entity is a matter, finds the task and matter ids
 * recorded by earlier injection, then updates the task's taskable fields through the API and
 * returns the response JSON.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Lawmatics;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.Lawmatics;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
namespace UniversalMigrator.Inject.Lawmatics.Agents;
internal class TaskEntryRelatedMatterAgent : Agent<TaskEntryRelatedEntityPacket, Include_TaskEntryRelatedMatter, JsonBase?>
{
    public required Map_Id_To_Result<TaskEntryPacket, string> Tasks { protected get; init; }
    public required Map_Id_To_Result<MatterPacket, string> Matters { protected get; init; }
    protected override async Task<JsonBase?> InjectItemAsync(
        Frame<TaskEntryRelatedEntityPacket> Input,
        ConcurrentInjectorAgent9Context Context,
        AgentContext AgentContext)
    {
        var TaskId = StorageAccess.GetOrThrow(Input, Tasks, x => x.Final.TaskEntry.Id, x => x.Final.TaskEntry.Id);
        // RelatedTo.Id is the source matter id; Matters maps it to the target matter id.
        var MatterId = StorageAccess.GetOrThrow(Input, Matters, x => x.Final.RelatedTo.Id, x => x.Final.RelatedTo.Id);
        var Command = new TaskCommand
        {
            Taskable_Id = MatterId,
            Taskable_Type = JsonType.Matter
        };
        var UpdatedDocumentJson = await AgentContext.ApiClient.TaskEntry.UpdateItemAsync(TaskId, Command).DefaultAwait();
        return UpdatedDocumentJson;
    }
    protected override IQueryable<Frame<TaskEntryRelatedEntityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<TaskEntryRelatedEntityPacket>> DbSet)
    {
        var x = base.ActionPlanBuilder_ApplyFilter(DbSet);
        // Applied after the base filter, narrowing it to relations whose type is MatterPacket.
        var y = x.Where(x => x.Final.RelatedTo.Type == MigrationDbContextTables.MatterPacket);
        return y;
    }
}
