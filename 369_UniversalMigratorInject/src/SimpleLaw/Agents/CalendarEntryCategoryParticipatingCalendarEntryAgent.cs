/*
 * Links migrated calendar entries to their migrated categories. It keeps only participation rows
 * whose participant is a calendar entry, then sends each one as an update that sets that entry's
 * event type. Category ids come from the Categories stored results and entry ids from Items, and
 * the agent returns the update call's result.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.SimpleLaw;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.SimpleLaw.Agents;

internal class CalendarEntryCategoryParticipatingCalendarEntryAgent :
	Agent
	<
		CalendarEntryCategoryParticipatingEntityPacket,
		Include_Any,
		object
	>
{
	public required Include_CalendarEntryCategoryParticipatingCalendarEntry Include_CalendarEntryCategoryParticipatingCalendarEntry { protected get; init; }

	public required Map_Id_To_Result<CalendarEntryCategoryPacket, string> Categories { protected get; init; }

	public required Map_Id_To_Result<CalendarEntryPacket, string> Items { protected get; init; }

	protected override IQueryable<Frame<CalendarEntryCategoryParticipatingEntityPacket>> ActionPlanBuilder_ApplyFilter( IQueryable<Frame<CalendarEntryCategoryParticipatingEntityPacket>> DbSet )
	{
		// Types holds the calendar entry table name only while the include is enabled, so the
		// filter below keeps just those participants.
		var Types = new[] { Include_CalendarEntryCategoryParticipatingCalendarEntry.IsEnabled() ? (string)MigrationDbContextTables.CalendarEntryPacket : null }.WhereIsNotBlank().ToList();

		return base.ActionPlanBuilder_ApplyFilter(DbSet)
			.Where(x => Types.Contains(x.Final.Participant.Type));
	}

	protected override async Task<object?> InjectItemAsync(
		Frame<CalendarEntryCategoryParticipatingEntityPacket> Input,
		ConcurrentInjectorAgent9Context Context,
		ApiClient ApiClient )
	{
		// The category's migrated id is looked up first, before the entry id and the update call.
		var EventTypeId = StorageAccess.GetOrThrow( Input, Categories, x => x.Final.CalendarEntryCategory.Id );

		// The request sets only EventTypeId on the migrated entry.
		return await ApiClient.CalendarEntry.UpdateAsync(
			StorageAccess.GetOrThrow( Input, Items, x => x.Final.Participant.Id ),
			new CalendarEntryRequestJson()
			{
				EventTypeId = EventTypeId
			}.AsDataReqest() ).DefaultAwait();
	}
}
