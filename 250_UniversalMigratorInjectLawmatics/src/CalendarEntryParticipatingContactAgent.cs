/*
 * Links a contact to a calendar event that already exists by sending an event update that sets its
 * eventable id and type. The action plan keeps only participation frames whose participant is a
 * contact packet. For each frame, the event id and the contact id are resolved through the two
 * injected maps. The API's updated event is returned as the frame's result.
 */
using Lawmatics.Connectivity;
using System.Text.Json;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Lawmatics.Endpoints.Event;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Enums;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Lawmatics.Agents;

using MyAgent = Agent<CalendarEntryParticipatingEntityPacket, Include_CalendarEntryParticipatingContact, Connectivity.Lawmatics.JsonBase>;

class CalendarEntryParticipatingContactAgent : MyAgent
{
	public required Map_Id_To_Result<CalendarEntryPacket, string> CalendarEntries { protected get; init; }
	public required Map_Id_To_Result<ContactPacket, PolymorphicResult> ContactResults { protected get; init; }

    protected override async Task<Connectivity.Lawmatics.JsonBase> InjectItemAsync(Frame<CalendarEntryParticipatingEntityPacket> Input, ConcurrentInjectorAgent9Context Context, AgentContext AgentContext)
    {
        // Both selectors read the frame's calendar entry id, and the string mapped from it is the
        // event id used in the update call.
        var CalendarEntryId = StorageAccess.GetOrThrow(Input, CalendarEntries, x => x.Final.CalendarEntry.Id, x => x.Final.CalendarEntry.Id);

		(var ParticipantId, var ParticipantType) = AgentHelpers.GetContactJsonType(StorageAccess, Input, x => x.Final.Participant.Id, x => x.Final.Participant.Id, ContactResults);

		// Only the eventable fields are populated, and ParticipantType comes from
		// GetContactJsonType using the contact's stored PolymorphicResult.
		var EventCommand = new Connectivity.Lawmatics.EventCommand
        {
            Eventable_Id = ParticipantId,
            Eventable_Type = ParticipantType,
        };


        var ResultEvent = await AgentContext.ApiClient.Event.UpdateItemAsync(CalendarEntryId!, EventCommand).DefaultAwait();

		return ResultEvent;
	}

    protected override IQueryable<Frame<CalendarEntryParticipatingEntityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<CalendarEntryParticipatingEntityPacket>> DbSet)
	{
        var Filtered = base.ActionPlanBuilder_ApplyFilter(DbSet);

        // User participants share this packet table but are excluded here because
        // CalendarEntryParticipatingUserAgent handles them.
        return Filtered.Where(x => x.Final.Participant.Type == MigrationDbContextTables.ContactPacket);
    }
}
