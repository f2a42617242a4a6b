/*
 * Identifies one tenant by its host name and install within a shard; the debugger display shows
 * the host name with the install as postfix.
 */
namespace UniversalMigrator.Connectivity.RocketMatter;

public record Tenant : DisplayRecord
{
    public Tenant() : base() { }
    public required Shard Shard { get; init; } = default!;
    public required string HostName { get; init; } = default!;
    public required string Install { get; init; } = default!;
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(HostName).Postfix.Add(Install);
}
