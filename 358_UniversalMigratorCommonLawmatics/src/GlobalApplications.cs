/*
 * The static constructor builds, once, the single registered application. It is bound to the NA
 * shard and uses the default proxy host's redirect URI, and it is exposed inside a global
 * application record.
 */
using OAuthProxy;
using System.Collections.Immutable;
using UniversalMigrator.Connectivity.Lawmatics;

namespace UniversalMigrator.Common.Lawmatics;

public static class GlobalApplications
{
	static GlobalApplications()
	{
		string RedirectUri = ProxyHosts.Default.RedirectUri;

		const string Name = "UniversalMigrator";
		var App = new Application()
		{
			Name = Name,
			Shard = Shards.NA,
			Key = "<redacted>",
			Secret = "<redacted>",
			RedirectUri = RedirectUri
		};

		// The global record lists only this one application, so ForShard can find an application
		// only for its shard.
		UniversalMigrator = new GlobalApplication()
		{
			Name = Name,
			Applications = [App],
		};
	}

	public static GlobalApplication UniversalMigrator { get; }
}
