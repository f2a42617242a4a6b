/*
 * For each task-relation frame whose related entity is a contact, finds the task and contact ids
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
internal class TaskEntryRelatedContactAgent : Agent<TaskEntryRelatedEntityPacket, Include_TaskEntryRelatedContact, JsonBase?>
{
    /// <summary>
    /// Earlier task results, looked up by the frame's source task id; the stored string is the
    /// target task id passed to the update.
    /// </summary>
    public required Map_Id_To_Result<TaskEntryPacket, string> Tasks { protected get; init; }
    public required Map_Id_To_Result<ContactPacket, PolymorphicResult> ContactResults { protected get; init; }
    protected override async Task<JsonBase?> InjectItemAsync(
        Frame<TaskEntryRelatedEntityPacket> Input,
        ConcurrentInjectorAgent9Context Context,
        AgentContext AgentContext)
    {
        var TaskId = StorageAccess.GetOrThrow(Input, Tasks, x => x.Final.TaskEntry.Id, x => x.Final.TaskEntry.Id);
        // Contact results are polymorphic, so this helper yields both the target id and the
        // taskable type.
        var (taskableId, taskableType) = AgentHelpers.GetContactJsonType(
            StorageAccess,
            Input,
            f => f.Final.RelatedTo.Id,
            f => f.Final.RelatedTo.Id,
            ContactResults);
        var Command = new TaskCommand
        {
            Taskable_Id = taskableId,
            Taskable_Type = taskableType,
        };
        var UpdatedDocumentJson = await AgentContext.ApiClient.TaskEntry.UpdateItemAsync(TaskId, Command).DefaultAwait();
        return UpdatedDocumentJson;
    }
    protected override IQueryable<Frame<TaskEntryRelatedEntityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<TaskEntryRelatedEntityPacket>> DbSet)
    {
        var x = base.ActionPlanBuilder_ApplyFilter(DbSet);
        // Applied after the base filter, so only contact-typed relations reach InjectItemAsync.
        var y = x.Where(x => x.Final.RelatedTo.Type == MigrationDbContextTables.ContactPacket);
        return y;
    }
}
