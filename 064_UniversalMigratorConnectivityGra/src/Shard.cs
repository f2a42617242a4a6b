/*
 * Names one cloud environment with separate sign-in and Graph hosts. Its debugger display shows
 * the name as data and the Graph host name as a postfix.
 */
namespace UniversalMigrator.Connectivity.Graph;
public record Shard : DisplayRecord
{
    public required string Name { get; init; }
    public required ShardHost AuthHost { get; init; }
    public required ShardHost GraphHost { get; init; }
    
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
                   .Data.Add(Name)
                   .Postfix.Add(GraphHost.HostName);
    }
}
