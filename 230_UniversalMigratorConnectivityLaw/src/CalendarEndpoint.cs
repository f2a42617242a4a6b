/*
 * Lists all calendars with a single GET to the listall route; a null reply gives an empty array.
 */
namespace UniversalMigrator.Connectivity.Lawcus;

public class CalendarEndpoint
	: ListAllEndpoint<CalendarJson>
{
	public override Task<ImmutableArray<CalendarJson>> ListAsync(CancellationToken Token = default)
		=> GetJsonListAsync<CalendarJson>("/api/integration/v6.3/calendar/listall", Token);
}
