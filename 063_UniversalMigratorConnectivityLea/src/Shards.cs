namespace UniversalMigrator.Connectivity.Leap;

/// <summary>
/// Represents a shard configuration for LEAP cloud services.
/// </summary>
public record Shard : DisplayRecord
{
    /// <summary>
    /// Gets the application host name for the shard.
    /// </summary>
    [JsonPropertyName("app_host")]
    public string AppHostName { get; init; } = "";

    /// <summary>
    /// Gets the authentication host name for the shard.
    /// </summary>
    [JsonPropertyName("auth_host_name")]
    public string AuthHostName { get; init; } = "";

    /// <summary>
    /// Gets the client identifier for the shard.
    /// </summary>
    [JsonPropertyName("client_id")]
    public string ClientId { get; init; } = "";

    
    /// <inheritdoc/>
    /// <remarks>
    /// Represents the application host name.
    /// </remarks>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Only the application host is shown when debugging, so the US and UK shards can be told
        // apart from each other. AuthHostName is the same for both shards, so showing it would not
        // help distinguish them. ClientId is left out of the summary entirely. The None shard has
        // every property set to "", which means its summary carries no data at all.
        return base.GetDebuggerDisplayBuilder(Builder)
             .Data
                 .Add(AppHostName);
    }
}

/// <summary>
/// Provides predefined shard configurations for LEAP cloud services.
/// </summary>
public static class Shards
{
    /// <summary>
    /// Gets the United States shard configuration.
    /// </summary>
    public static Shard US { get; } = new Shard()
    {
        ClientId = "<US_CLIENT_ID>",
        AuthHostName = "accounts.leap.services",
        AppHostName = "jurism1.leap.services",
    };

    /// <summary>
    /// Gets the United Kingdom shard configuration.
    /// </summary>
    public static Shard UK { get; } = new Shard()
    {
        ClientId = "<UK_CLIENT_ID>",
        AuthHostName = "accounts.leap.services",
        AppHostName = "jurism-uk1.leap.services",
    };

    /// <summary>
    /// Gets all available shard configurations.
    /// </summary>
    public static System.Collections.Immutable.ImmutableList<Shard> All { get; } =
        [
            US,
            UK,
        ];

    /// <summary>
    /// Gets an empty shard configuration.
    /// </summary>
    public static Shard None { get; } = new();
}
