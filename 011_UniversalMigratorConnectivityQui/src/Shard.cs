/*
 * Describes one named environment, with its OAuth authorization address and the host used for API
 * calls; the debugger display shows the name and authorization URI.
 */
namespace UniversalMigrator.Connectivity.Quickbooks;

public record Shard : DisplayRecord
{
    public required string Name { get; init; }

    public required string AuthorizationUri { get; init; }

    public required ShardHost ApiHost { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name).Postfix.Add(AuthorizationUri);
    }
}
