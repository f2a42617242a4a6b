namespace UniversalMigrator.Connectivity.TimeSolv;

/// <summary>
/// Where the service answers. The host name carries the slash that the paths joined onto it lack
/// (see <see cref="Endpoint{TKey, TJson}"/>).
/// </summary>
public record Shard : DisplayRecord
{
    public required string Name { get; init; }

    public required string HostName { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name).Postfix.Add(HostName);
}

public static class ShardExtensions
{
    /// <summary>
    /// The page where a user grants an application access (see <see cref="AuthorizationUrl"/>).
    /// The path follows the OAuth paths of the other clients; the original is not in this
    /// repository.
    /// </summary>
    public static string AuthorizationUri(this Shard This) => $"https://{This.HostName}oauth/authorize";
}

public static class Shards
{
    /// <summary>
    /// The service's own host; the original value is not in this repository.
    /// </summary>
    public static Shard Production { get; } = new()
    {
        Name = nameof(Production),
        HostName = "apps.timesolv.com/",
    };
}
