/*
 * Pairs a shard's name with its API host and shows that host's name as the debugger display
 * postfix.
 */
namespace UniversalMigrator.Connectivity.LegalServer;

public record Shard : DisplayRecord
{
    public required string Name { get; init; }
    public required ShardHost ApiHost { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Postfix.Add(ApiHost.HostName);
}
