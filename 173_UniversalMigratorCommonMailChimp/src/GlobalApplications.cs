/*
 * Defines the application group used for sign-in: one application for Shards.NA with its key, its
 * secret and the default OAuth proxy redirect URI. BrowserAuthenticationAsync looks this
 * application up by shard, and AuthenticationQueue matches callbacks to it by Key.
 */
using System.Collections.Immutable;
using System.Dynamic;
using System.Linq.Expressions;
using System.Runtime;
using System.Runtime.InteropServices;
using Framework.Connectivity;
using UniversalMigrator.Connectivity.MailChimp;

namespace UniversalMigrator.Common.MailChimp;

public static class GlobalApplications
{
    public static GlobalApplication UniversalMigrator { get; } = new GlobalApplication
    {
        Name = "Universal Migrator",
        Applications = ImmutableCollectionsMarshal.AsImmutableArray(new Application[]
        {
            new()
            {
                Name = "Universal Migrator",
                Shard = Shards.NA,
                Key = "UniversalMigrator",
                Secret = "Migrate",
                RedirectUri = OAuthProxy.ProxyHosts.Default.RedirectUri,
            },
        })
    };
}
