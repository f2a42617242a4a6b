namespace UniversalMigrator.Extract.TimeMatters.Legacy;


/// <summary>
/// Groups calendar entries so that entries the duplicate comparer treats as equal share one key.
/// </summary>
internal class CalendarEntryDeduplicatedCache : AsyncLookup<CalendarEntry, CalendarEntry>
{
	public required CalendarEntryCache Cache { protected get; init; }
	protected override CalendarEntry GetId(CalendarEntry Input) => Input;
	protected override IEqualityComparer<CalendarEntry> GetIdsComparer() => CalendarEntryDuplicateComparer.Instance;
	protected override IAsyncEnumerable<CalendarEntry> GetValuesAsync() => Cache;
}
