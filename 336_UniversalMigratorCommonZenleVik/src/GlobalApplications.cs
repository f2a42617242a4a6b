/*
 * Builds two application sets once in the static constructor. The main set has production and
 * staging registrations under one name. The read-only set has only a production registration. All
 * of them share the proxy's default redirect URI.
 */
using OAuthProxy;
using UniversalMigrator.Connectivity.ZenleVik;

namespace UniversalMigrator.Common.ZenleVik;

internal static class GlobalApplications
{
    static GlobalApplications()
    {
        // Read once, so every registration below sends the sign-in callback to the same address.
        var RedirectUri = ProxyHosts.Default.RedirectUri;
        var Name = "Migrator to zenleVik";
        var AppProduction = new Application()
        {
			Name = Name,
			Shard = Shards.Production,
			Key = "<PRODUCTION_CLIENT_ID>",
			Secret = "<PRODUCTION_CLIENT_SECRET>",
			RedirectUri = RedirectUri
		};
		var AppStaging = new Application()
		{
			Name = Name,
			Shard = Shards.Staging,
			Key = "<STAGING_CLIENT_ID>",
			Secret = "<STAGING_CLIENT_SECRET>",
			RedirectUri = RedirectUri
		};

        // Both registrations share one name and differ only by shard and credentials.
        UniversalMigrator = new GlobalApplication()
        {
			Name = Name,
			Applications = [AppProduction, AppStaging]
		};
		{
			var ReadOnlyName = "Migrator to zenleVik Read Only";
			{
				var AppReadOnly = new Application()
				{
					Name = ReadOnlyName,
					Shard = Shards.Production,
					Key = "<READONLY_CLIENT_ID>",
					Secret = "<READONLY_CLIENT_SECRET>",
					RedirectUri = RedirectUri
				};
				ReadOnly = new GlobalApplication()
				{
					Name = ReadOnlyName,
					Applications = [AppReadOnly]
				};
			}
		}
    }
    public static GlobalApplication UniversalMigrator { get; }
	public static GlobalApplication ReadOnly { get; }

}
