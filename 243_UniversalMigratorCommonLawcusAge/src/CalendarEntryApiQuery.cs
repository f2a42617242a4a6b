/*
 * Fetches full calendar entries one at a time, looking up each raw entry held in
 * RawCalendarEntryApiCache by its Uuid.
 */
namespace UniversalMigrator.Common.Lawcus.Agents;
public class CalendarEntryApiQuery :
	ApiQuery<CalendarEntryJson>
{
	public required RawCalendarEntryApiCache Cache
		{ protected get; init; }

	
	/// <summary>
	/// Lookups run through ConvertAsync under AgentConcurrency.WebRequests; lookups that return
	/// null are dropped.
	/// </summary>
	protected override IAsyncEnumerable<CalendarEntryJson> GetValuesAsync(
			ApiClientScope ApiClient,
			CancellationToken Token) =>
		Cache.SafeValues.ToAsyncEnumerable().
			ConvertAsync(
				x => ApiClient.GetCalendarEntries.GetAsync(x.Uuid),
				() => AgentConcurrency.WebRequests).WhereIsNotNull();
}
