/*
 * Adds users as participants to calendar entries that were already migrated. Each frame must
 * resolve both its calendar entry and its user through the shared result maps. The frame is then
 * posted as a one-member staff insert against that entry.
 */
using System.Data;
using System.Text.Json;
using System.Text.Json.Serialization;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.ZenleVik;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
namespace UniversalMigrator.Inject.ZenleVik.Agents;

internal class CalendarEntryParticipatingUserAgent
	: Agent<CalendarEntryParticipatingEntityPacket, Include_CalendarEntryParticipatingUser, JsonBase<long>>
{
	public required Map_Id_To_Result<CalendarEntryPacket, long> CalendarEntryResults { protected get; init; }
	public required Map_Id_To_Result<UserPacket, long> UserResults { protected get; init; }

	protected override async Task<JsonBase<long>?> InjectItemAsync(Frame<CalendarEntryParticipatingEntityPacket> Input, ConcurrentInjectorAgent9Context Context, ApiClient ApiClient, UserJson User)
	{
		// GetOrThrow is used here, with no fallback, so a frame whose entry or participant was not
		// migrated fails instead of being sent.
		var CalendarEntryId = StorageAccess.GetOrThrow(Input, CalendarEntryResults,
			x => x.Final.CalendarEntry.Id);
		var UserId = StorageAccess.GetOrThrow(Input, UserResults,
			x => x.Final.Participant.Id);
		// Only Staff is set, so the request carries just the participant to add to the entry.
		var query = new CalendarEntryCommand
		{
			Staff = [
				new IdCommand
				{
					Id = UserId,
				}
			],
		};
		var output = await Concurrent_Http_Requests.InvokeAsync(() =>
			ApiClient.CalendarEntryParticipatingUser(CalendarEntryId)
				.InsertAsync(query)).DefaultAwait();
		// When the insert returns nothing, the calendar entry id is recorded instead, so the frame
		// still gets a non-null result.
		output ??= new JsonBase<long>
		{
			Id = CalendarEntryId,
		};
		return output;
	}

	/// <summary>
	/// The base filter is applied first, and then only participants whose type is the user packet
	/// table are kept, so other kinds of participating entities are skipped by this agent.
	/// </summary>
	protected override IQueryable<Frame<CalendarEntryParticipatingEntityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<CalendarEntryParticipatingEntityPacket>> DbSet)
	{
		DbSet = base.ActionPlanBuilder_ApplyFilter(DbSet);
		return DbSet.Where(x => x.Final.Participant.Type ==
			MigrationDbContextTables.UserPacket);
	}
}
