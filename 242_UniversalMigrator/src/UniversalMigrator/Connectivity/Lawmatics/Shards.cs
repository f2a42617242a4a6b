/*
 * Holds the known shards; NA uses HTTPS hosts for the API and the web app, built once in the
 * static constructor.
 */
namespace UniversalMigrator.Connectivity.Lawmatics;

public static class Shards
{
    public static Shard NA { get; }

    static Shards()
    {
        NA = new()
        {
            Name = "NA",
            Api = ShardHosts.CreateHttps("api.lawmatics.com"),
            Web = ShardHosts.CreateHttps("app.lawmatics.com"),
        };
    }
}
