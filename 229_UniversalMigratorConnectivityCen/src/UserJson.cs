using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CenterBase;

/// <summary>
/// Every string property starts as empty, so a field missing from the JSON reads as "" rather than
/// null.
/// </summary>
public record UserJson : JsonBase, IHasId<string>
{
    /// <summary>
    /// Gets the users current session identifier.
    /// </summary>
    [JsonPropertyName("ep_sessionid")]
    [JsonInclude]
    public string? SessionId { get; init; } = string.Empty;
    /// <summary>
    /// <inheritdoc/>
    /// </summary>
    string IHasId<string>.Id => UserId;
    /// <summary>
    /// Gets the user's unique identifier.
    /// </summary>
    [JsonPropertyName("user_id")]
    [JsonInclude]
    public string UserId { get; init; } = string.Empty;
    [JsonPropertyName("user_name")]
    [JsonInclude]
    public string? UserName { get; init; } = string.Empty;
    [JsonPropertyName("display_name")]
    [JsonInclude]
    public string? DisplayName { get; init; } = string.Empty;
    [JsonPropertyName("user_email")]
    [JsonInclude]
    public string? EmailAddress { get; init; } = string.Empty;
    /// <summary>
    /// Gets the type of person the current person is (ie STAFF).
    /// </summary>
    [JsonPropertyName("user_category")]
    [JsonInclude]
    public string? Category { get; init; } = string.Empty;
    /// <inheritdoc/>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Id.Add(UserId).Data.Add(UserName);
    }
}
