/*
 * Pushes each calendar-entry participant that is a user to Seltalio as an event attendee. The
 * filter narrows the action plan, then InjectItemAsync looks up the calendar entry's and
 * participant's ids in the CalendarEntries and Users maps and upserts an attendee linking the two.
 */
using UniversalMigrator.Connectivity.Seltalio;
using UniversalMigrator.Connectivity.Seltalio.Json;
using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Lookups;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Seltalio.Agents;

internal class CalendarEntryParticipatingUserAgent : Agent<CalendarEntryParticipatingEntityPacket, EventAttendeeJson, Include_CalendarEntryParticipatingUser>
{
	public required Map_Id_To_Result<CalendarEntryPacket, string> CalendarEntries { protected get; init; }
	public required Map_Id_To_Result<UserPacket, string> Users { protected get; init; }

	protected override async Task<EventAttendeeJson> InjectItemAsync
	(Frame<CalendarEntryParticipatingEntityPacket> Input, ConcurrentInjectorAgent9Context Context)
	{
		var apiClient = ApiClients.BestOrAny(Input);
		// Without an API client for this frame, the item yields default (null) and no request is
		// sent.
		if (apiClient is null)
		{
			return default!;
		}

		var eventId = StorageAccess.GetOrThrow(Input, CalendarEntries, x => x.Final.CalendarEntry.Id);
		var relationId = StorageAccess.GetOrThrow(Input, Users, x => x.Final.Participant.Id);

		// Input.Result.Id is passed as the upsert key, with the mapped event id and user id in the
		// command.
		var result = await apiClient.EventAttendee.UpsertDynamicAsync(Input.Result.Id, new EventAttendeeCommand
		{
			EventId = eventId,
			RelationId = relationId
		});

		return result;
	}

	protected override IQueryable<Frame<CalendarEntryParticipatingEntityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<CalendarEntryParticipatingEntityPacket>> DbSet)
	{
		var query = base.ActionPlanBuilder_ApplyFilter(DbSet);


		// Only participants of type UserPacket pass, which matches the Users map used to resolve
		// RelationId.
		return query
			.Where(x => x.Final.Participant.Type == MigrationDbContextTables.UserPacket);
	}
}
