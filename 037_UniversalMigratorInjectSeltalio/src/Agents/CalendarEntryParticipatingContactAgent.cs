/*
 * Holds the maps for calendar entry participants that are contacts. The filter limits the handled
 * frames to participants of contact type, and InjectItemAsync sends nothing and yields null.
 */
using System.Linq.Expressions;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Seltalio.Json;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Seltalio.Agents;

class CalendarEntryParticipatingContactAgent : Agent<CalendarEntryParticipatingEntityPacket, EventAttendeeJson, Include_CalendarEntryParticipatingContact>
{
	public required Map_Id_To_Result<CalendarEntryPacket, string> CalendarEntries { protected get; init; }
	public required Map_Id_To_Result<ContactPacket, string> ContactResults { protected get; init; }
	protected override async Task<EventAttendeeJson?> InjectItemAsync(Frame<CalendarEntryParticipatingEntityPacket> Input, ConcurrentInjectorAgent9Context Context)
	{
		EventAttendeeJson? z = null;
		return z;
	}
	protected override IQueryable<Frame<CalendarEntryParticipatingEntityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<CalendarEntryParticipatingEntityPacket>> DbSet)
	{
		// Base filtering runs first and is then narrowed, so its conditions still apply alongside
		// the participant-type check.
		return base.ActionPlanBuilder_ApplyFilter(DbSet).Where(x => x.Final.Participant.Type == MigrationDbContextTables.ContactPacket);
	}
}
