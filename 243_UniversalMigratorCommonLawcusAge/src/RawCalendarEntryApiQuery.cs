/*
 * Requests calendar entries for all calendars in CalendarApiCache in a single call.
 */
namespace UniversalMigrator.Common.Lawcus.Agents;
public class RawCalendarEntryApiQuery :
	ApiQuery<CalendarEntryJson>
{
	public required CalendarApiCache Cache
		{ protected get; init; }

	
	/// <summary>
	/// Null Uuids are removed and duplicates collapsed first, so calendars with Uuids A, A and null
	/// send CalendarIds [A].
	/// </summary>
	protected override IAsyncEnumerable<CalendarEntryJson> GetValuesAsync(
			ApiClientScope ApiClient,
			CancellationToken Token) =>
		ApiClient.CalendarEntries(new()
		{
			CalendarIds = [..Cache.SafeValues.Select(x => x.Uuid).WhereIsNotNull().Distinct()]
		}).EnumerateAsync(Token);
}
