/*
 * Practice area records keyed by long ids, setting only the base path.
 */
namespace UniversalMigrator.Connectivity.ZenleVik
{
	public class PracticeAreaEndpoint : Endpoint<long, PracticeAreaJson>
	{
		protected override string BaseUriFragment() => a.ay.yb();
	}
}
