/*
 * Lead records keyed by long ids, setting only the base path.
 */
namespace UniversalMigrator.Connectivity.ZenleVik
{
	public class LeadEndpoint : Endpoint<long, LeadJson>
	{
		protected override string BaseUriFragment() => a.ay.xo();
	}
}
