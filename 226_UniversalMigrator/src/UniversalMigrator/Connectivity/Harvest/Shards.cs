/*
 * Supplies two shared preset shards: a placeholder carrying only a name, and the standard Harvest
 * hosts.
 */
namespace UniversalMigrator.Connectivity.Harvest;

public static class Shards
{
    public static Shard                     None        { get; } =  new()
    {
        Name            =   nameof(None)
    };

    /// <summary>
    /// Authorization and token requests share one host here.
    /// </summary>
    public static Shard                     Default     { get; } =  new()
    {
        Name            =   nameof(Default),
        ApiHostName     =   "api.harvestapp.com",
        AuthHostName    =   "id.getharvest.com",
        TokenHostName   =   "id.getharvest.com"
    };
}
