namespace UniversalMigrator.Connectivity.Cvent;

/// <summary>
/// One region of the service: the host that answers its API.
/// </summary>
public record Shard : DisplayRecord
{
    public required ShardHost ApiHost { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(ApiHost.HostName);
    }
}
