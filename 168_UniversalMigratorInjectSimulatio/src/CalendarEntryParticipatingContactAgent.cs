/*
 * Handles calendar-entry participants whose participant is a contact. The query filter narrows the
 * base plan to contact rows. Each item is then looked up in the calendar-entry map and the contact
 * map before it is accepted.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Simulation.Agents;

class CalendarEntryParticipatingContactAgent : Agent<CalendarEntryParticipatingEntityPacket, Include_CalendarEntryParticipatingContact>
{
    /// <summary>
    /// Required and init-only, so the agent must be given this map when it is built; only
    /// subclasses can read it.
    /// </summary>
    public required Map_Id_To_Result<CalendarEntryPacket, string> CalendarEntries
    {
        protected get;
        init;
    }

    protected override IQueryable<Frame<CalendarEntryParticipatingEntityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<CalendarEntryParticipatingEntityPacket>> DbSet)
    {
        string Table = Storage.MigrationDbContextTables.GetTableNameForPacket<ContactPacket>();

        // Rows whose participant type names another table are dropped here, before any lookup.
        return base.ActionPlanBuilder_ApplyFilter(DbSet)
            .Where(x => x.Final.Participant.Type == Table);
    }

    /// <inheritdoc/> 
    protected override Task<string> InjectItemAsync(Frame<CalendarEntryParticipatingEntityPacket> Input, ConcurrentInjectorAgent9Context Context)
    {
        // The cast throws if Final is not a CalendarEntryParticipatingPacket; the lookup result
        // itself is unused.
        StorageAccess.GetOrThrow(Input, CalendarEntries, x => ((CalendarEntryParticipatingPacket)x.Final).CalendarEntry.Id);
        StorageAccess.GetOrThrow(Input, Contacts, x => x.Final.Participant.Id);

        return Task.FromResult(Accept(Input));
    }

    public required Map_Id_To_Result<ContactPacket, string> Contacts
    {
        protected get;
        init;
    }
}
