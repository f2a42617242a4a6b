/*
 * Simulates injecting links between calendar entries and participating users: the plan keeps only
 * frames whose participant type names the user packet table, and each item is accepted after its
 * calendar entry id and participant id are looked up in the two maps.
 */
#nullable disable
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Simulation.Agents;

internal class CalendarEntryParticipatingUserAgent
 : Agent<CalendarEntryParticipatingEntityPacket, Include_CalendarEntryParticipatingUser>
{
    public required Map_Id_To_Result<CalendarEntryPacket, string> CalendarEntries { protected get; init; }

    public required Map_Id_To_Result<UserPacket, string> Users { protected get; init; }

    protected override System.Linq.IQueryable<Frame<CalendarEntryParticipatingEntityPacket>> ActionPlanBuilder_ApplyFilter(System.Linq.IQueryable<Frame<CalendarEntryParticipatingEntityPacket>> DbSet)
    {
        // Computed before the query, so the Where compares each frame against one captured table
        // name.
        var Table = MigrationDbContextTables.GetTableNameForPacket<UserPacket>();
        return base.ActionPlanBuilder_ApplyFilter(DbSet)
               .Where(x => x.Final.Participant.Type == Table);
    }

    protected override Task<string> InjectItemAsync(Frame<CalendarEntryParticipatingEntityPacket> Input, ConcurrentInjectorAgent9Context Context)
    {
        StorageAccess.GetOrThrow(Input, CalendarEntries, x => x.Final.CalendarEntry.Id, x => x.Final.CalendarEntry.Id);
        StorageAccess.GetOrThrow(Input, Users, x => x.Final.Participant.Id, x => x.Final.Participant.Id);

        // Accept is reached only after both lookups return; their results are not kept.
        return Task.FromResult(Accept(Input));
    }
}
