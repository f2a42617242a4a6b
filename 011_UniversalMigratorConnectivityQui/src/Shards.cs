/*
 * Holds two predefined shards, created once as static property values. Both use the same
 * authorization URI and differ only in name and API host.
 */
using System.ComponentModel.Design.Serialization;
using System.Security.Policy;

namespace UniversalMigrator.Connectivity.Quickbooks;

public static class Shards
{
    public static Shard Development { get; } = new Shard
    {
        Name = "Development",
        AuthorizationUri = "https://appcenter.intuit.com/connect/oauth2",
        ApiHost = ShardHosts.CreateHttps("developer.api.intuit.com"),
    };

    public static Shard Production { get; } = new Shard
    {
        Name = "Production",
        AuthorizationUri = "https://appcenter.intuit.com/connect/oauth2",
        ApiHost = ShardHosts.CreateHttps("quickbooks.api.intuit.com")
    };
}
