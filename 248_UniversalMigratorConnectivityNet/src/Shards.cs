/*
 * Fixed catalog of shards for two environments, Beta and Production. Each environment is built
 * once in a static constructor and listed in an All array of seven entries, ordered NA, EU, AU,
 * DE, CA, USGOV, DUCOT. Beta shards use one host name for user, API and upload traffic, while
 * Production shards use separate hosts for each. Beta has no USGOV or DUCOT hosts of its own and
 * reuses the Production instances.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.NetDocuments
{
    public static class Shards
    {
        public static class Beta
        {
            public static Shard NA { get; }
            public static Shard EU { get; }
            public static Shard AU { get; }
            public static Shard DUCOT { get; }
            public static Shard DE { get; }
            public static Shard CA { get; }
            public static Shard USGOV { get; }

            public static ImmutableArray<Shard> All { get; }

            /// <summary>
            /// Runs once, before first use of any Beta member. Reading Production.USGOV below runs
            /// Production's static constructor first, so the reused shards are fully built by then.
            /// </summary>
            static Beta()
            {
                NA = new()
                {
                    UserHost = ShardHosts.CreateHttps("beta.netdocuments.com"),
                    ApiHost = ShardHosts.CreateHttps("beta.netdocuments.com"),
                    UploadHost = ShardHosts.CreateHttps("beta.netdocuments.com"),
                };

                EU = new()
                {
                    UserHost = ShardHosts.CreateHttps("eubeta.netdocuments.com"),
                    ApiHost = ShardHosts.CreateHttps("eubeta.netdocuments.com"),
                    UploadHost = ShardHosts.CreateHttps("eubeta.netdocuments.com"),
                };

                AU = new()
                {
                    UserHost = ShardHosts.CreateHttps("aubeta.netdocuments.com.au"),
                    ApiHost = ShardHosts.CreateHttps("aubeta.netdocuments.com.au"),
                    UploadHost = ShardHosts.CreateHttps("aubeta.netdocuments.com.au"),
                };

                DE = new()
                {
                    UserHost = ShardHosts.CreateHttps("debeta.netdocuments.de"),
                    ApiHost = ShardHosts.CreateHttps("debeta.netdocuments.de"),
                    UploadHost = ShardHosts.CreateHttps("debeta.netdocuments.de"),
                };

                CA = new()
                {
                    UserHost = ShardHosts.CreateHttps("cabeta.netdocuments.ca"),
                    ApiHost = ShardHosts.CreateHttps("cabeta.netdocuments.ca"),
                    UploadHost = ShardHosts.CreateHttps("cabeta.netdocuments.ca"),
                };

                // These are the same objects as the Production shards, so Beta.All and
                // Production.All share these two entries and compare equal by reference as well as
                // by value.
                USGOV = Production.USGOV;
                DUCOT = Production.DUCOT;

                // Positions in All follow this list, not the property declaration order, where
                // DUCOT comes before DE.
                All = [NA, EU, AU, DE, CA, USGOV, DUCOT];
            }
        }

        public static class Production
        {
            public static Shard NA { get; }
            public static Shard EU { get; }
            public static Shard AU { get; }
            public static Shard DUCOT { get; }
            public static Shard DE { get; }
            public static Shard CA { get; }
            public static Shard USGOV { get; }

            public static ImmutableArray<Shard> All { get; }

            /// <summary>
            /// Production does not read Beta, so its static constructor can run on its own without
            /// any cycle.
            /// </summary>
            static Production()
            {
                // Here user, API and upload traffic go to three different hosts, so callers must
                // pick the matching property rather than reuse one host for everything.
                NA = new()
                {
                    UserHost = ShardHosts.CreateHttps("vault.netvoyage.com"),
                    ApiHost = ShardHosts.CreateHttps("api.v3.netvoyage.com"),
                    UploadHost = ShardHosts.CreateHttps("upload.v3.netvoyage.com"),
                };

                EU = new()
                {
                    UserHost = ShardHosts.CreateHttps("euvault.netvoyage.com"),
                    ApiHost = ShardHosts.CreateHttps("api.v3.netvoyage.eu"),
                    UploadHost = ShardHosts.CreateHttps("upload.v3.netvoyage.eu"),
                };

                AU = new()
                {
                    UserHost = ShardHosts.CreateHttps("auvault.netvoyage.com"),
                    ApiHost = ShardHosts.CreateHttps("api.v3.netvoyage.com.au"),
                    UploadHost = ShardHosts.CreateHttps("upload.v3.netvoyage.com.au"),
                };

                DE = new()
                {
                    UserHost = ShardHosts.CreateHttps("devault.netdocuments.de"),
                    ApiHost = ShardHosts.CreateHttps("api.v3.netdocuments.de"),
                    UploadHost = ShardHosts.CreateHttps("upload.v3.netdocuments.de"),
                };

                CA = new()
                {
                    UserHost = ShardHosts.CreateHttps("ca.netdocuments.com"),
                    ApiHost = ShardHosts.CreateHttps("api.v3.netdocuments.ca"),
                    UploadHost = ShardHosts.CreateHttps("upload.v3.netdocuments.ca"),
                };

                USGOV = new()
                {
                    UserHost = ShardHosts.CreateHttps("govvault.m365dm.us"),
                    ApiHost = ShardHosts.CreateHttps("api.govvault.m365dm.us"),
                    UploadHost = ShardHosts.CreateHttps("upload.govvault.m365dm.us"),
                };

                DUCOT = new()
                {
                    UserHost = ShardHosts.CreateHttps("ctsdms.org"),
                    ApiHost = ShardHosts.CreateHttps("api.v3.ctsdms.org"),
                    UploadHost = ShardHosts.CreateHttps("upload.v3.ctsdms.org"),
                };

                // Same order as Beta.All, so index i names the same region in both arrays; for
                // USGOV and DUCOT it is the very same object.
                All = [NA, EU, AU, DE, CA, USGOV, DUCOT];
            }
        }
    }
}
