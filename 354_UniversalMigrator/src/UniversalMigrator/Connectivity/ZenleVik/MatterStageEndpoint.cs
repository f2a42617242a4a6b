/*
 * Matter stages reuse the inherited Endpoint operations, overriding only the base path.
 */
namespace UniversalMigrator.Connectivity.ZenleVik
{
	public class MatterStageEndpoint : Endpoint<long, MatterStageJson>
	{
		protected override string BaseUriFragment() => a.ay.xu();
	}
}
