/*
 * Handles task entries related to matters. The filter keeps rows whose RelatedTo type is the
 * matter table. Each item is then looked up in the task map and the matter map before it is
 * accepted synchronously.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Simulation.Agents;

class TaskEntryRelatedMatterAgent : Agent<TaskEntryRelatedEntityPacket, Include_TaskEntryRelatedMatter>
{
    public required Map_Id_To_Result<TaskEntryPacket, string> Tasks
    {
        protected get;
        init;
    }

    /// <inheritdoc/>
    protected override IQueryable<Frame<TaskEntryRelatedEntityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<TaskEntryRelatedEntityPacket>> DbSet)
    {
        string Table = Storage.MigrationDbContextTables.GetTableNameForPacket<MatterPacket>();

        // Rows match only if RelatedTo.Type holds exactly the table name returned for
        // MatterPacket.
        return base.ActionPlanBuilder_ApplyFilter(DbSet)
            .Where(x => x.Final.RelatedTo.Type == Table);
    }

    public required Map_Id_To_Result<MatterPacket, string> Matters
    {
        protected get;
        init;
    }

    protected override Task<string> InjectItemAsync(Frame<TaskEntryRelatedEntityPacket> Input, ConcurrentInjectorAgent9Context Context)
    {
        // If this call throws, the matter lookup never runs; neither result is used.
        StorageAccess.GetOrThrow(Input, Tasks, x => ((TaskEntryRelatedPacket)x.Final).TaskEntry.Id);
        StorageAccess.GetOrThrow(Input, Matters, x => x.Final.RelatedTo.Id);
        return Task.FromResult(Accept(Input));
    }
}
