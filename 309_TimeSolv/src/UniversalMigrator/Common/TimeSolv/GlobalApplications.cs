/*
 * Builds, once on first use, the single application this migrator signs in with. It targets the
 * production shard, lists only the default proxy host's redirect URI, and is wrapped in a
 * GlobalApplication so callers can look it up by shard.
 */
using System.Collections.Immutable;
using OAuthProxy;
using UniversalMigrator.Connectivity.TimeSolv;

namespace UniversalMigrator.Common.TimeSolv;

public static class GlobalApplications
{
	public static GlobalApplication UniversalMigrator { get; }

	static GlobalApplications()
	{
		var clientReturnOptions = ProxyHosts.Default;
		var redirectUris 		= ImmutableArray.ToImmutableArray([ clientReturnOptions.RedirectUri ]);
		var name =  Text.ProjectTimeSolvIntegration.AppName;
		var app = new Application()
				  {
					  Name 		   = name,
					  Shard 	   = Shards.Production,
					  Key 		   = "<TIMESOLV_CLIENT_ID>",
					  Secret  	   = "<TIMESOLV_CLIENT_SECRET>",
					  RedirectUris = redirectUris,
				  };
		UniversalMigrator = new()
							{
								Name 	     = name,
								Applications = [ app ]
							};
	}
}
