/*
 * Exposes calendar entries through the generic endpoint, keyed by long ids.
 */
namespace UniversalMigrator.Connectivity.ZenleVik
{
	public class CalendarEntryEndpoint : Endpoint<long, CalendarEntryJson>
	{
		protected override string BaseUriFragment() => a.ay.wu();
	}
}
