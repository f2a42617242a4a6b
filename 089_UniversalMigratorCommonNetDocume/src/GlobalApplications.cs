/*
 * Builds, once per process in a static constructor, the GlobalApplication that the parameterless
 * AuthenticationQueue constructor uses. It holds one Application for each of six production
 * shards: NA, EU, AU, DE, CA and USGOV. All of them share one display name, redirect URI and scope
 * string and differ in shard, key and secret. When a sign-in callback arrives, the queue picks the
 * application whose Key matches the Key carried in the state, so these keys are what tie a
 * callback to its shard.
 */
using System.Runtime.InteropServices;
using OAuthProxy;
using UniversalMigrator.Connectivity.NetDocuments;

namespace UniversalMigrator.Common.NetDocuments;

public static class GlobalApplications
{
        public static GlobalApplication UniversalMigrator { get; }

        static GlobalApplications()
        {
                // Each application gets the proxy host's redirect URI, and AuthenticationQueue
                // passes that same value again when it redeems the authorization code.
                string RedirectUri = ProxyHosts.Default.RedirectUri;
                // One scope string, built from a one-element array, is shared by every
                // application.
                string Scopes = new string[] { OAuthScopes.All }.JoinSpace();
                // The same name labels the GlobalApplication and every per-shard Application.
                string Name = "Universal Migrator v2025.10.17.(DMS Exports - Legacy Document ID)";

                // AsImmutableArray wraps the new array without copying it, which is sound here
                // because nothing else holds a reference to the array literal.
                UniversalMigrator = new()
                {
                        Name = Name,
                        Applications = ImmutableCollectionsMarshal.AsImmutableArray(new Application[]{new()
                        {
                                // The Key lookup in AuthenticationQueue takes the first match in
                                // this order, so if two entries shared a Key, the later one would
                                // never be chosen.
                                Name = Name,
                                Shard = Shards.Production.NA,
                                Key = "<NA_APPLICATION_KEY>",
                                Secret = "<NA_APPLICATION_SECRET>",
                                RedirectUri = RedirectUri,
                                Scopes = Scopes,
                        },new()
                        {
                                Name = Name,
                                Shard = Shards.Production.EU,
                                Key = "<EU_APPLICATION_KEY>",
                                Secret = "<EU_APPLICATION_SECRET>",
                                RedirectUri = RedirectUri,
                                Scopes = Scopes,
                        },new()
                        {
                                Name = Name,
                                Shard = Shards.Production.AU,
                                Key = "<AU_APPLICATION_KEY>",
                                Secret = "<AU_APPLICATION_SECRET>",
                                RedirectUri = RedirectUri,
                                Scopes = Scopes,
                        },new()
                        {
                                Name = Name,
                                Shard = Shards.Production.DE,
                                Key = "<DE_APPLICATION_KEY>",
                                Secret = "<DE_APPLICATION_SECRET>",
                                RedirectUri = RedirectUri,
                                Scopes = Scopes,
                        },new()
                        {
                                Name = Name,
                                Shard = Shards.Production.CA,
                                Key = "<CA_APPLICATION_KEY>",
                                Secret = "<CA_APPLICATION_SECRET>",
                                RedirectUri = RedirectUri,
                                Scopes = Scopes,
                        },new()
                        {
                                Name = Name,
                                Shard = Shards.Production.USGOV,
                                Key = "<USGOV_APPLICATION_KEY>",
                                Secret = "<USGOV_APPLICATION_KEY>",
                                RedirectUri = RedirectUri,
                                Scopes = Scopes,
                        }})
                };
        }
}
