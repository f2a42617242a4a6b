namespace UniversalMigrator.Connectivity.IManageWork;

/// <summary>
///     Represents a shard.
/// </summary>
public record Shard : DisplayRecord {
    /// <summary>
    ///     Gets or initializes the shard name.
    /// </summary>
    public required string Name { get; init; }

    /// <summary>
    ///     Gets or initializes the API host details.
    /// </summary>
    public required ShardHost ApiHost { get; init; }

    /// <inheritdoc cref="DisplayRecord.GetDebuggerDisplayBuilder"/>
    public override DisplayBuilder GetDebuggerDisplayBuilder(
        DisplayBuilder Builder
    ) => base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(Name)
        .Postfix.Add(ApiHost.HostName);
}
