/*
 * Holds the known shards as static instances: NA, whose authentication and runtime hosts are both
 * HTTPS, and All, a one-element array that lists only NA.
 */
using System.Collections.Immutable;
using System.Runtime.InteropServices;

namespace UniversalMigrator.Connectivity.LandeDex;

public static class Shards
{
    public static Shard NA { get; } = new Shard
    {
        Name        = "LandeDex NA",
        AuthHost    = ShardHosts.CreateHttps("NAauth.dmsitaccess.com"),
        RuntimeHost = ShardHosts.CreateHttps("NA.dmsitaccess.com")
    };

    public static ImmutableArray<Shard> All { get; } = ImmutableCollectionsMarshal.AsImmutableArray(new[] { NA });
}
