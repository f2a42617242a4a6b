using UniversalMigrator.Connectivity.Honeybook;

namespace UniversalMigrator.Common.Honeybook.Agents;

public partial class AuthenticationBrowser
{
	/// <summary>
	/// The page the sign-in browser opens, and the query parameter that hands it the shard's web
	/// host. The original values are not in this repository: this is the default shard's sign-in
	/// page and needs checking against the service.
	/// </summary>
	protected static string LaunchWebBrowser => Shards.Default.WebUri("/app/login");

	protected static string Param_BaseUri => "baseUri";
}
