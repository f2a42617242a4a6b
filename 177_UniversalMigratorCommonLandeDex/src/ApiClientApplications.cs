using OAuthProxy;
using UniversalMigrator.Connectivity.LandeDex;

namespace UniversalMigrator.Common.LandeDex;

/// <summary>
/// The registered client applications, one per shard. The keys and secrets are not in this
/// repository. They return through the proxy's redirect, which hands the sign-in on to the address
/// in its state.
/// </summary>
public static class ApiClientApplications
{
	public static ApiClientApplication NA { get; } = new()
	{
		Name = "Universal Migrator",
		Key = "" /* Key */,
		Secret = "" /* Secret */,
		Scopes = ["openid", "offline_access"],
		RedirectUri = ProxyHosts.Default.RedirectUri,
		Shard = Shards.NA,
	};

	public static ImmutableArray<ApiClientApplication> All { get; } = [NA];

	/// <summary>
	/// Null for a shard that has no application.
	/// </summary>
	public static ApiClientApplication? ForShard(Shard? Shard) => All.FirstOrDefault(x => x.Shard == Shard);
}
