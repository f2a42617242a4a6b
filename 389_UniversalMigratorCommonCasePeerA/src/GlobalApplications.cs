using UniversalMigrator.Connectivity.CasePeer;

namespace UniversalMigrator.Common.CasePeer.Agents;

internal static class GlobalApplications
{
    /// <summary>
    /// The applications registered with CasePeer (their keys, secrets and shards) are not in this
    /// repository, so none is listed: the browser sign-in finds no application for a shard and
    /// gives no client.
    /// </summary>
    public static GlobalApplication UniversalMigrator { get; } = new()
    {
        Name = "Migrator to CasePeer",
        Applications = [],
    };
}
