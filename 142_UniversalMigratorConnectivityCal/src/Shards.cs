/*
 * Models a shard as a named pair of API and web HTTPS hosts, and exposes one predefined shard
 * built once by the static constructor.
 */
namespace UniversalMigrator.Connectivity.Cal;


public record Shard: DisplayRecord
{
    
    public required string Name { get; init; }
    public required ShardHost Api { get; init; }
    public required ShardHost Web { get; init; }


    /// <summary>
    /// Debugger display appends the shard name as data and the API host name as postfix; the web
    /// host is left out.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(Name)
        .Postfix.Add(Api.HostName);

}



public static class Shards
{
    public static Shard NA { get; }



    static Shards()
    {
        NA = new Shard
        {
            Name = "na",
            Api = ShardHosts.CreateHttps("api.crexi.com"),
            Web = ShardHosts.CreateHttps("www.crexi.com")
        };
    }
}
