/*
 * Describes a shard as a name with an optional host, and holds two shared instances, one of them
 * without a host.
 */
using static System.String;

namespace UniversalMigrator.Connectivity.ZolaSuite;

public record Shard
 : DisplayRecord
{
 /// <summary>
 /// Required forces every initializer to set Name, so Empty is always overwritten.
 /// </summary>
 public required string Name { get; init; } = Empty;
 public string? HostName { get; init; }

 public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
    base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name).Postfix.Add(HostName);
}

public static class Shards
{
 public static Shard None { get; } = new Shard {Name = "(None)"};
 public static Shard NA { get; } = new Shard {Name = "NA", HostName = "na.dubsado.com"};
}
