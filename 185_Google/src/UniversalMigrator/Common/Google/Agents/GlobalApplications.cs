using System.Collections.Immutable;
using OAuthProxy;
using UniversalMigrator.Connectivity.Google;

namespace UniversalMigrator.Common.Google.Agents;

/// <summary>
/// The registered client applications, one per shard. The keys and secrets are not in this
/// repository. The application returns through the proxy's redirect, which hands the sign-in on to
/// the address in its state.
/// </summary>
public static class GlobalApplications
{
	/// <summary>
	/// Reads the drives and the signed-in user's profile, and changes nothing.
	/// </summary>
	public static GlobalApplication ReadOnly { get; } = new()
	{
		Name = "Universal Migrator (Read Only)",
		Applications =
		[
			new()
			{
				Shard = Shards.Production,
				Name = "Universal Migrator (Read Only)",
				Key = "" /* Key */,
				Secret = "" /* Secret */,
				RedirectUri = ProxyHosts.Default.RedirectUri,
				Scopes = ["openid", "email", "profile", "https://www.googleapis.com/auth/drive.readonly"],
			},
		],
	};
}
