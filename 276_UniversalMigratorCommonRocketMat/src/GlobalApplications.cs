/*
 * Builds one static GlobalApplication, once per process in the static constructor. It holds a
 * single production-shard application with one redirect URI, and the GlobalApplication shares that
 * application's product name.
 */
using System.Collections.Immutable;
using Framework;
using UniversalMigrator.Connectivity.RocketMatter;

#nullable enable

namespace UniversalMigrator.Common.RocketMatter;

public static class GlobalApplications
{
    public static GlobalApplication UniversalMigrator { get; }

    static GlobalApplications()
    {
        var mainUri = "<redirect-uri>";

        var uris = new[] { mainUri }.ToImmutableArray();

        var productName = "<product-name>";

        var prodApp = new Application
        {
            Name = productName,
            Shard = Shards.Production,
            Key = "<client-key>",
            Secret = "<client-secret>",
            RedirectUris = uris,
        };

        // The wrapper's Applications array holds exactly the one production application.
        UniversalMigrator = new GlobalApplication
        {
            Name = productName,
            Applications = new[]
        {
            prodApp,
        }.ToImmutableArray()
        };
    }
}
