using OAuthProxy;
using UniversalMigrator.Connectivity.DropBox;

namespace UniversalMigrator.Common.DropBox;

/// <summary>
/// The registered client applications, one per permission set. The keys and secrets are not in
/// this repository. Both return through the proxy's redirect, which hands the sign-in on to the
/// address in its state.
/// </summary>
public static class Applications
{
	public static Application UniversalMigrator_User { get; } = new()
	{
		Shard = Shards.Default,
		Name = "Universal Migrator (User)",
		Key = "" /* Key */,
		Secret = "" /* Secret */,
		RedirectUri = ProxyHosts.Default.RedirectUri,
	};

	public static Application UniversalMigrator_Team { get; } = new()
	{
		Shard = Shards.Default,
		Name = "Universal Migrator (Team)",
		Key = "" /* Key */,
		Secret = "" /* Secret */,
		RedirectUri = ProxyHosts.Default.RedirectUri,
	};

	public static Application FromPermissionSet(ApplicationPermissionSet Value) => Value switch
	{
		ApplicationPermissionSet.Team => UniversalMigrator_Team,
		_ => UniversalMigrator_User,
	};
}
