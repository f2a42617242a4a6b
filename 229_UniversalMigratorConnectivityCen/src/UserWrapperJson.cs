using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CenterBase;

/// <summary>
/// Body returned by the /me endpoint; Category here takes precedence over User.Category when the
/// two are merged.
/// </summary>
public record UserWrapperJson : JsonBase
{
    /// <summary>
    /// Gets the current person.
    /// </summary>
    [JsonPropertyName("user")]
    [JsonInclude]
    public UserJson? User { get; init; }
    /// <summary>
    /// Gets URL that can be used to navigate to the current person's profile.
    /// </summary>
    [JsonPropertyName("me_url")]
    [JsonInclude]
    public string? Url { get; init; }
    /// <summary>
    /// Gets the type of person the current person is (ie STAFF).
    /// </summary>
    [JsonPropertyName("user_category")]
    [JsonInclude]
    public string? Category { get; init; }
}
