/*
 * Offices reuse the inherited Endpoint operations, overriding only the base path.
 */
namespace UniversalMigrator.Connectivity.ZenleVik
{
	public class OfficeEndpoint : Endpoint<long, OfficeJson>
	{
		protected override string BaseUriFragment() => a.ay.xy();
	}
}
