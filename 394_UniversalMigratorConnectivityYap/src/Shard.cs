namespace UniversalMigrator.Connectivity.Yapp;

/// <summary>
/// The host that serves an application, as found in its preview page.
/// </summary>
public record Shard : DisplayRecord
{
    public required string Name { get; init; }

    public required string HostName { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Name)
            .Postfix.Add(HostName);
    }
}
