/*
 * Builds one global application named UniversalMigrator in the static constructor. It groups two
 * application entries that share that name and the default proxy redirect URI: one on the
 * production shard and one on the development shard.
 */
using System.Collections.Immutable;
using OAuthProxy;

namespace UniversalMigrator.Connectivity.Quickbooks;

public static class GlobalApplications
{
    public static GlobalApplication UniversalMigrator { get; }

    static GlobalApplications()
    {
        var UniversalMigratorApp = "UniversalMigrator";
        var UniversalMigratorProd = new Application()
        {
            Name = UniversalMigratorApp,
            Shard = Shards.Production,
            RedirectUri = ProxyHosts.Default.RedirectUri,
            Key = "Key",
            Secret = "Secret",
        };
        var UniversalMigratorSandbox = new Application()
        {
            Name = UniversalMigratorApp,
            Shard = Shards.Development,
            RedirectUri = ProxyHosts.Default.RedirectUri,
            Key = "Key",
            Secret = "Secret",
        };
        // The property is assigned only here, so it is fixed once the type is initialized, and the
        // production entry is listed before the sandbox entry.
        UniversalMigrator = new GlobalApplication()
        {
            Name = UniversalMigratorApp,
            Applications = [UniversalMigratorProd, UniversalMigratorSandbox],
        };
    }
}
