/*
 * Defines one global application made of four regional applications, one per shard, built once in
 * the static constructor. All four share the same name and the single local-host redirect URI, and
 * differ only in shard, key and secret.
 */
using CYNOVIA.Clio.Authentication.OAuth;
using CYNOVIA.Clio.Http.Uris;
using System.Collections.Immutable;

namespace UniversalMigrator.Common.Clio;

public static class GlobalApplications
{
    /// <summary>
    /// <see href="https://help.clio.com/hc/en-us/articles/115008202803-Authorization-Codes" />
    /// </summary>
    public static GlobalApplication SolnoFen { get; }

    static GlobalApplications()
    {
        string name = "SolnoFen";
        // All four applications share this one array instance.
        ImmutableArray<string> uris = [ApplicationEndpoint.Local_Host];

        var NA = new Application
        {
            Name = name,
            RedirectUris = uris,
            Shard = Shards.NA,
            Key = @"<NA_CLIENT_KEY>",
            Secret = @"<NA_CLIENT_SECRET>",
		};

        var EU = new Application
        {
            Name = name,
            RedirectUris = uris,
            Shard = Shards.EU,
            Key = @"<EU_CLIENT_KEY>",
            Secret = @"<EU_CLIENT_SECRET>",
		};

        var AU = new Application
        {
            Name = name,
            RedirectUris = uris,
            Shard = Shards.AU,
            Key = @"<AU_CLIENT_KEY>",
            Secret = @"<AU_CLIENT_SECRET>",
		};

        var CA = new Application
        {
            Name = name,
            RedirectUris = uris,
            Shard = Shards.CA,
            Key = @"<CA_CLIENT_KEY>",
            Secret = @"<CA_CLIENT_SECRET>",
		};

        // Lists the regional applications in NA, EU, CA, AU order, which differs from the order in
        // which they are built.
        SolnoFen = new()
        {
            Name = name,
            Applications = [NA, EU, CA, AU],
        };
    }
}
