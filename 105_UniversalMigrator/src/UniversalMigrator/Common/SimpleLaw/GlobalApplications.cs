/*
 * Builds the global application once, when the class is first used, holding a single staging-shard
 * application whose redirect URI comes from the default OAuth proxy host.
 */
using System.Runtime.InteropServices;

using UniversalMigrator.Connectivity.SimpleLaw;

namespace UniversalMigrator.Common.SimpleLaw;

internal static class GlobalApplications
{
	public static GlobalApplication UniversalMigrator { get; } = GetUniversalMigrator();

	private static GlobalApplication GetUniversalMigrator()
	{
		string redirectUri = OAuthProxy.ProxyHosts.Default.RedirectUri;
		string name = @"Universal Migrator";

		var stagingApp = new Application()
		{
			Name = name,
			Shard = Shards.Staging,
			Key = @"<client-id>",
			Secret = "<hidden>",
			RedirectUri = redirectUri,
		};

		return new GlobalApplication
		{
			Name = name,
			Applications = ImmutableCollectionsMarshal.AsImmutableArray([stagingApp]),
		};
	}
}
