/*
 * Endpoint for time activities keyed by long ids; only its base address fragment is set here.
 */
namespace UniversalMigrator.Connectivity.ZenleVik
{
	public class TimeActivityEndpoint : Endpoint<long, TimeActivityJson>
	{
		protected override string BaseUriFragment() => a.ay.yf();
	}
}
