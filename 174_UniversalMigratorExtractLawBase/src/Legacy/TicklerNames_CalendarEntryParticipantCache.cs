/*
 * Adds an index over TicklerNames_CalendarEntryParticipant rows that groups participants by
 * calendar entry.
 */
using System.Linq;
using System.Threading.Tasks;

namespace UniversalMigrator.Extract.LawBase.Legacy;

internal class TicklerNames_CalendarEntryParticipantCache
	: LegacyDatabaseArray<
			LegacyDatabase,
			TicklerNames_CalendarEntryParticipant
		> {
	protected override async Task InitializeAsync() {
		await base.InitializeAsync();
		// A lookup keeps every participant of an entry, and asking for an entry id with none
		// returns an empty sequence rather than throwing.
		this.ByCalendarEntryId = base.Values.ToLookup(x => x.CalendarEntryId);
	}

	/// <summary>
	/// Stays empty until InitializeAsync has run.
	/// </summary>
	public ILookup<long, TicklerNames_CalendarEntryParticipant> ByCalendarEntryId {
		get;
		private set;
	} = ILookups<long, TicklerNames_CalendarEntryParticipant>.Empty;
}
