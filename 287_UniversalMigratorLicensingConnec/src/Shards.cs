/*
 * Holds the two predefined shards, staging and production. Each is built once, when the class is
 * first used, from an HTTPS host in the string resources.
 */
using UniversalMigrator.Connectivity;

namespace UniversalMigrator.Licensing.Connectivity;

public static class Shards
{
    public static Shard Staging { get; } = new Shard
                                           {
                                               Name = Strings.StagingName, ApiHost = ShardHosts.CreateHttps(Strings.StagingHost)
                                           };

    /// <summary>
    /// ApiClient uses this shard as its only default server.
    /// </summary>
    public static Shard Production { get; } = new Shard
                                              {
                                                  Name = Strings.ProductionName, ApiHost = ShardHosts.CreateHttps(Strings.ProductionHost)
                                              };
}
