/*
 * Links migrated task entries to migrated matters through the API. For each frame that relates a
 * task entry to a matter and has no result id, both ids are resolved through the injected maps and
 * the task entry is updated with the matter id; otherwise null is returned.
 */
using CYNOVIA.FenviRex;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.FenviRex.Agents;

internal class TaskEntryRelatedMatterAgent : Agent<TaskEntryRelatedEntityPacket, long, TaskEntryJson, Include_TaskEntryRelatedMatter>
{
    public required Map_Id_To_Result<TaskEntryPacket, long> TaskEntries { protected get; init; }
    public required Map_Id_To_Result<MatterPacket, long> Matters { protected get; init; }


    protected override async Task<TaskEntryJson> InjectItemAsync(Frame<TaskEntryRelatedEntityPacket> Input, ConcurrentInjectorAgent9Context Context)
    {
        TaskEntryJson? added = null;
        if (ApiClients.DefaultClient is { } api)
        {
            if (Input.Result.Id.IsBlank())
            {
                // Resolves the migrated task entry id from the source id, and the next line
                // resolves the matter id the same way through Matters.
                long task_entry_id = StorageAccess.GetOrThrow(Input, TaskEntries, x => x.Final.TaskEntry.Id, x => x.Final.TaskEntry.Id);
                long matter_id = StorageAccess.GetOrThrow(Input, Matters, x => x.Final.RelatedTo.Id, x => x.Final.RelatedTo.Id);
                TaskEntryRequest request = new() { Matter_Id = matter_id };
                added = await api.TaskEntry.UpdateAsync(task_entry_id, request);
            }
        }
        return added;
    }


    protected override IQueryable<Frame<TaskEntryRelatedEntityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<TaskEntryRelatedEntityPacket>> DbSet)
    {
        IQueryable<Frame<TaskEntryRelatedEntityPacket>> filtered = base.ActionPlanBuilder_ApplyFilter(DbSet);
        // This runs after the base filter, so relations to other tables are never planned here.
        return filtered.Where(x => x.Final.RelatedTo.Type == MigrationDbContextTables.MatterPacket);
    }


}
