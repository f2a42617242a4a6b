namespace UniversalMigrator.Connectivity.Yapp;

using System.Text.Json.Serialization;


/// <summary>
///     A single record for an Yapp person item add-in in Yapp to a site including in a gallery control.
/// </summary>
/// <remarks>
///     <para>
///         Additional properties may be added which are not being read by this connectivity adapter.
///     </para>
/// </remarks>
public record PersonJsonAttributes : DynamicJsonAttributes
{
    /// <summary>
    /// The JSON uses dashed names, so each such field needs its JsonPropertyName to bind.
    /// </summary>
    [JsonPropertyName("first-name")]
    public string FirstName { get; init; }

    [JsonPropertyName("last-name")]
    public string LastName { get; init; }

    /// <summary>
    /// These have no attribute and bind by name under the serializer's naming options.
    /// </summary>
    public string Title { get; init; }
    public string Company { get; init; }
    public string Email { get; init; }
    public string Mobile { get; init; }
    public string Phone { get; init; }
    public string Website { get; init; }

    [JsonPropertyName("facebook-url")]
    public string FacebookUrl { get; init; }

    [JsonPropertyName("linkedin-url")]
    public string LinkedInUrl { get; init; }

    [JsonPropertyName("spotify-url")]
    public string SpotifyUrl { get; init; }

    /// <summary>
    /// Holds the handle as given, not a URL, unlike the fields above.
    /// </summary>
    [JsonPropertyName("twitter-handle")]
    public string Twitter { get; init; }

    /// <summary>
    /// Usernames, not URLs, are kept for Instagram and Pinterest.
    /// </summary>
    [JsonPropertyName("instagram-username")]
    public string Instagram { get; init; }

    [JsonPropertyName("pinterest-username")]
    public string Pinterest { get; init; }

    [JsonPropertyName("whats-app")]
    public string WhatsApp { get; init; }
}
