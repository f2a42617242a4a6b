/*
 * Simulates injecting links from calendar entries to related matters: the plan keeps only frames
 * whose related-to type names the matter packet table, and each item is accepted after its
 * calendar entry id and related-to id are looked up.
 */
#nullable disable
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Simulation.Agents;

internal class CalendarEntryRelatedMatterAgent
 : Agent<CalendarEntryRelatedEntityPacket, Include_CalendarEntryRelatedMatter>
{
    public required Map_Id_To_Result<CalendarEntryPacket, string> CalendarEntries { protected get; init; }

    public required Map_Id_To_Result<MatterPacket, string> Matters { protected get; init; }

    protected override System.Linq.IQueryable<Frame<CalendarEntryRelatedEntityPacket>> ActionPlanBuilder_ApplyFilter(System.Linq.IQueryable<Frame<CalendarEntryRelatedEntityPacket>> DbSet)
    {
        var Table = MigrationDbContextTables.GetTableNameForPacket<MatterPacket>();
        // Frames whose related-to type names any other table are left out of this agent's plan.
        return base.ActionPlanBuilder_ApplyFilter(DbSet)
               .Where(x => x.Final.RelatedTo.Type == Table);
    }

    protected override Task<string> InjectItemAsync(Frame<CalendarEntryRelatedEntityPacket> Input, ConcurrentInjectorAgent9Context Context)
    {
        StorageAccess.GetOrThrow(Input, CalendarEntries, x => x.Final.CalendarEntry.Id, x => x.Final.CalendarEntry.Id);
        StorageAccess.GetOrThrow(Input, Matters, x => x.Final.RelatedTo.Id, x => x.Final.RelatedTo.Id);

        // Reached only after both lookups return; the looked-up values are discarded.
        return Task.FromResult(Accept(Input));
    }
}
