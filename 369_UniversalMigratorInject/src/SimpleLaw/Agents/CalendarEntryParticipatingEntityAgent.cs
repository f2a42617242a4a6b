/*
 * Sends calendar-entry participants to the target system as event attendees. The filter keeps only
 * frames whose participant type (contact or user) has its include switch enabled. For each
 * remaining frame, the already-migrated ids of the parent calendar entry and the attendee are
 * looked up in the id maps. The attendee is then inserted, or updated when the frame already holds
 * a result id.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
using UniversalMigrator.Connectivity.SimpleLaw;

namespace UniversalMigrator.Inject.SimpleLaw.Agents;

internal class CalendarEntryParticipatingEntityAgent : Agent<CalendarEntryParticipatingEntityPacket, Include_Any, object>
{
	public required Include_CalendarEntryParticipatingContact Include_CalendarEntryParticipatingContact { protected get; init; }
	public required Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { protected get; init; }

	public required Map_Id_To_Result<CalendarEntryPacket, string> CalendarEntries { protected get; init; }
	public required Map_Id_To_Result<UserPacket, string> Users { protected get; init; }
	public required Map_Id_To_Result<ContactPacket, string> Contacts { protected get; init; }

	protected override IQueryable<Frame<CalendarEntryParticipatingEntityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<CalendarEntryParticipatingEntityPacket>> DbSet)
	{
		// Each disabled include adds a null, which WhereIsNotBlank is meant to drop, so with both
		// includes off no frame passes the filter.
		var Types = new[] { Include_CalendarEntryParticipatingContact.IsEnabled() ? MigrationDbContextTables.ContactPacket : null, Include_CalendarEntryParticipatingUser.IsEnabled() ? MigrationDbContextTables.UserPacket : null }.WhereIsNotBlank().ToList();
		return base.ActionPlanBuilder_ApplyFilter(DbSet).Where(x => Types.Contains(x.Final.Participant.Type));
	}

	protected override async Task<object> InjectItemAsync(Frame<CalendarEntryParticipatingEntityPacket> Input, ConcurrentInjectorAgent9Context Context, ApiClient ApiClient)
	{
		object? Response = null;

		var Request = new EventAttendeeRequestJson();

		// The parent calendar entry must already be migrated, because its target id is read from
		// the CalendarEntries map by source id.
		var ParentId = StorageAccess.GetOrThrow(Input, CalendarEntries, x => x.Final.CalendarEntry.Id, x => x.Final.CalendarEntry.Id);
		var ParentType = "PARENT_TYPE";

		// The participant type decides whether the attendee id comes from the Contacts map or the
		// Users map.
		if (Input.Final.Participant.Type == MigrationDbContextTables.ContactPacket)
		{
			var AttendeeId = StorageAccess.GetOrThrow(Input, Contacts, x => x.Final.Participant.Id, x => x.Final.Participant.Id);
			Request = Request with
			{
				ParentId = ParentId,
				ParentType = ParentType,
				AttendeeId = AttendeeId,
			};
		}
		else if (Input.Final.Participant.Type == MigrationDbContextTables.UserPacket)
		{
			var AttendeeId = StorageAccess.GetOrThrow(Input, Users, x => x.Final.Participant.Id, x => x.Final.Participant.Id);
			Request = Request with
			{
				ParentId = ParentId,
				ParentType = ParentType,
				AttendeeId = AttendeeId,
			};
		}

		var RequestData = Request.AsDataReqest();

		// A non-blank result id means this attendee was sent before, so it is updated rather than
		// inserted a second time.
		if (!Input.Result.Id.IsBlank())
		{
			if (Response is null)
			{
				Response = await ApiClient.EventAttendee.UpdateAsync(Input.Result.Id, RequestData).DefaultAwait();
			}
		}
		else if (Response is null)
		{
			Response = await ApiClient.EventAttendee.InsertAsync(RequestData).DefaultAwait();
		}

		return Response;
	}
}
