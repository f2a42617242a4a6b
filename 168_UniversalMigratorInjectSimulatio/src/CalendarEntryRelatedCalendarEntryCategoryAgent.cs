/*
 * Simulates injecting links between calendar entry categories and calendar entries, keeping the
 * base action-plan filter unchanged; each item is accepted after its category id and participant
 * id are looked up.
 */
#nullable disable
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Simulation.Agents;

internal class CalendarEntryRelatedCalendarEntryCategoryAgent
 : Agent<CalendarEntryCategoryParticipatingEntityPacket, Include_CalendarEntryCategoryParticipatingCalendarEntry>
{
    public required Map_Id_To_Result<CalendarEntryPacket, string> CalendarEntries { protected get; init; }

    public required Map_Id_To_Result<CalendarEntryCategoryPacket, string> Categories { protected get; init; }

    protected override Task<string> InjectItemAsync(Frame<CalendarEntryCategoryParticipatingEntityPacket> Input, ConcurrentInjectorAgent9Context Context)
    {
        StorageAccess.GetOrThrow(Input, Categories, x => x.Final.CalendarEntryCategory.Id, x => x.Final.CalendarEntryCategory.Id);
        // The participant id is looked up among calendar entries, not users.
        StorageAccess.GetOrThrow(Input, CalendarEntries, x => x.Final.Participant.Id, x => x.Final.Participant.Id);

        // Accept runs only if both lookups return.
        return Task.FromResult(Accept(Input));
    }
}
