/*
 * Attaches a migrated calendar entry category to a migrated calendar entry in Clio. For each frame
 * that passes the filter, the category and participant packet ids are looked up in the two
 * injected maps. The entry is then updated with a request that sets only its event type id, and
 * the updated entry JSON is the result. The filter keeps only frames whose participant is a
 * calendar entry, which is why the participant id is resolved through the calendar entry map.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Data;
using System.Linq.Expressions;
using System.Text.Json;
using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Lookups;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Clio.Agents;

internal class CalendarEntryRelatedCalendarEntryCategoryAgent : Agent<CalendarEntryCategoryParticipatingEntityPacket, CalendarEntryJson, Include_CalendarEntryCategoryParticipatingCalendarEntry>
{
	public required Map_Id_To_Result<CalendarEntryPacket, string> CalendarEntries { protected get; init; }
	public required Map_Id_To_Result<CalendarEntryCategoryPacket, long> CalendarEntryCategories { protected get; init; }

	protected override async Task<CalendarEntryJson> InjectItemAsync(Frame<CalendarEntryCategoryParticipatingEntityPacket> Input, ConcurrentInjectorAgent9Context Context)
	{
		// The category resolves to a long and the calendar entry to a string, matching the value
		// types of the two maps.
		var CalendarEntryCategory_Id = StorageAccess.GetOrThrow(Input, CalendarEntryCategories, //
			x => x.Final.CalendarEntryCategory.Id, x => x.Final.CalendarEntryCategory.Id);

		var Participant_Id = StorageAccess.GetOrThrow(Input, CalendarEntries, //
			x => x.Final.Participant.Id, x => x.Final.Participant.Id);

		var Request = new CalendarEntryRequest
		{
			CalendarEntryEventType_Id = CalendarEntryCategory_Id,
		};

		var ApiClient = this.ApiClients.DefaultClient ?? throw new NoValidApiClientException();

		var Result = await ApiClient.WithoutCaching.CalendarEntries.UpdateItem.WithId(Participant_Id).ByData(Request).AsDataOrExceptionAsync();

		return Result;
	}

	protected override IQueryable<Frame<CalendarEntryCategoryParticipatingEntityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<CalendarEntryCategoryParticipatingEntityPacket>> DbSet)
	{
		var Result = base.ActionPlanBuilder_ApplyFilter(DbSet);

		Result = Result.Where(x => x.Final.Participant.Type == MigrationDbContextTables.CalendarEntryPacket);

		return Result;
	}
}
