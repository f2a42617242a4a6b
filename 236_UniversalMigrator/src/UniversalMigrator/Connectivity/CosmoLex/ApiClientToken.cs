namespace UniversalMigrator.Connectivity.CosmoLex;

/// <summary>
/// As a record, two tokens with the same strings compare equal.
/// </summary>
public record ApiClientToken : DisplayRecord {
    /// <summary>
    /// A string representing any OAuth2 <i>access token</i> for this session; used for all user-initiated requests.
    /// </summary>
    public required string AccessToken { get; init; }

    /// <summary>
    /// A string representing any OAuth2 <i>refresh token</i> for this session; used for authorizing the
    /// <i>access token</i> when the time limit is reached for its validity.
    /// </summary>
    public required string RefreshToken { get; init; }

    /// <summary>
    /// Keys are case-insensitive, so lookups succeed whatever casing a caller uses for the token
    /// names.
    /// </summary>
    public IDictionary<string, string> ToDictionary()
        => new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase) {
            [ApiClientTokenNames.AccessToken] = AccessToken, [ApiClientTokenNames.RefreshToken] = RefreshToken
        };
}
