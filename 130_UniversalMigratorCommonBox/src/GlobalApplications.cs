/*
 * The static constructor builds, once, a global application record holding one production-shard
 * application that uses the default proxy host's redirect URI. BrowserAuthenticationAsync looks up
 * the shard's application here.
 */
using OAuthProxy;
using UniversalMigrator.Connectivity.Box;

namespace UniversalMigrator.Common.Box {
	public static class GlobalApplications {
		static GlobalApplications() {

			var redirectUri = ProxyHosts.Default.RedirectUri;

			var macintosh = new Application {
				Shard = Shards.Production,
				Name = "Universal Migration Utility",
				Key = "" /* Key */ ,
				Secret = "" /* Secret */ ,
				RedirectUri = redirectUri
			};

			UniversalMigrator = new GlobalApplication {
				Name = macintosh.Name,
				Applications = [
					macintosh
				]
			};
		}

		public static GlobalApplication UniversalMigrator { get; }

	}

}
