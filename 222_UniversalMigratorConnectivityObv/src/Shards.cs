namespace UniversalMigrator.Connectivity.Obvano;

/// <summary>
/// Enumerates known cloud-based accounts and/or environments.
/// </summary>
public static class Shards
{
    /// <summary>
    /// Gets the <c>None</c> value.
    /// </summary>
    /// <value>
    /// A <see cref="Shard" /> object representing the value of the current
    /// constant.
    /// </value>
    public static Shard None { get; } = new()
    {
        Name = "None"
    };

    /// <summary>
    /// Gets the <c>Default</c> value.
    /// </summary>
    /// <value>
    /// A <see cref="Shard" /> object representing the value of the current
    /// constant.
    /// </value>
    public static Shard Default { get; } = new()
    {
        Name = "Sample",
        HostName = "sample.example"
    };
}
