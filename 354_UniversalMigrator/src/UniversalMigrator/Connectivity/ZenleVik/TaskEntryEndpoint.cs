/*
 * Endpoint for task entries keyed by long ids; only its base address fragment is set here.
 */
namespace UniversalMigrator.Connectivity.ZenleVik
{
	public class TaskEntryEndpoint : Endpoint<long, TaskEntryJson>
	{
		protected override string BaseUriFragment() => a.ay.yd();
	}
}
