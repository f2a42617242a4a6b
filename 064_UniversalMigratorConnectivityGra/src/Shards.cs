/*
 * Holds the predefined shards. Default is the "Public" environment, and it pairs a sign-in host
 * with a Graph host, both built by CreateHttps.
 */
using System.Diagnostics.CodeAnalysis;
namespace UniversalMigrator.Connectivity.Graph;
[SuppressMessage("ReSharper", "StringLiteralTypo")]
public static class Shards
{
    public static Shard Default { get; } = new()
    {
        Name = "Public",
        AuthHost = ShardHosts.CreateHttps("login.microsoftonline.com"),
        GraphHost = ShardHosts.CreateHttps("graph.microsoft.com"),
    };
}
