/*
 * Names a remote database and the host serving it, shows both in debugger output, and offers two
 * preset shards, one of them pointing at the local loopback address.
 */
namespace UniversalMigrator.Connectivity.Time59;

/// <summary>
/// Represents a database that is stored remotely on a server.
/// </summary>
public record Shard : DisplayRecord
{
    public string Name { get; init; } = "";
    public string HostName { get; init; } = "";

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Name)
            .Postfix.Add(HostName);
    }
}

public static class Shards
{
    public static Shard None { get; } = new Shard{  Name = "None"};
    public static Shard NA { get;  } = new Shard{ Name = "NA", HostName = "127.0.0.1"};
}
