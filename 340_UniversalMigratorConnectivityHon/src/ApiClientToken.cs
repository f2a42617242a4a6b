/*
 * Carries the four values that authenticate API calls. FromDictionary builds a token from stored
 * key/value pairs, ApplyToAsync writes all four onto a request as headers, and GetHeaders exposes
 * only the authorization token. ApiClientTokenNames holds the header names, and ApiClientTokens
 * holds the default fingerprint sent when logging in.
 */
using System.Collections.Immutable;
using System.Net.Http;

namespace UniversalMigrator.Connectivity.Honeybook;

public record ApiClientToken
    : DisplayRecord
{
    public required string AuthorizationToken { get; init; }
    public required string UserId { get; init; }
    public required string Fingerprint { get; init; }
    public required string ApiVersion { get; init; }
    #region Factories

    /// <summary>
    /// Each field gathers the values whose key text equals that header's name and reduces them with
    /// Coalesce, and a null input acts as empty. All four results must be non-blank, otherwise the
    /// method returns null rather than a partial token.
    /// </summary>
    public static ApiClientToken? FromDictionary(IEnumerable<KeyValuePair<string, string>>? Values)
    {
        ApiClientToken? ret = null;

        var AuthToken = (from x in Values.EmptyIfNull()
            where x.Key.AsText().Equals(ApiClientTokenNames.AuthorizationToken)
            select x.Value).Coalesce();
        var UserId = (from x in Values.EmptyIfNull()
            where x.Key.AsText().Equals(ApiClientTokenNames.UserId)
            select x.Value).Coalesce();
        var Fingerprint = (from x in Values.EmptyIfNull()
            where x.Key.AsText().Equals(ApiClientTokenNames.Fingerprint)
            select x.Value).Coalesce();
        var ApiVersion = (from x in Values.EmptyIfNull()
            where x.Key.AsText().Equals(ApiClientTokenNames.ApiVersion)
            select x.Value).Coalesce();
        if (AuthToken.IsNotBlank() && UserId.IsNotBlank() && Fingerprint.IsNotBlank() && ApiVersion.IsNotBlank())
        {
            ret = new ApiClientToken
            {
                AuthorizationToken = AuthToken,
                UserId = UserId,
                Fingerprint = Fingerprint,
                ApiVersion = ApiVersion
            };
        }

        return ret;
    }

    #endregion

    /// <summary>
    /// Adds each of the four values as a request header under the names from ApiClientTokenNames.
    /// </summary>
    public async Task ApplyToAsync(HttpRequestMessage Message, CancellationToken Token)
    {
        Message.Headers.Add(ApiClientTokenNames.AuthorizationToken, this.AuthorizationToken);
        Message.Headers.Add(ApiClientTokenNames.UserId, this.UserId);
        Message.Headers.Add(ApiClientTokenNames.Fingerprint, this.Fingerprint);
        Message.Headers.Add(ApiClientTokenNames.ApiVersion, this.ApiVersion);
    }

    /// <summary>
    /// Returns only the authorization token header, in a dictionary whose keys match regardless of
    /// case.
    /// </summary>
    public IDictionary<string, string> GetHeaders()
        => new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase)
        {
            { ApiClientTokenNames.AuthorizationToken, this.AuthorizationToken }
        };
}

public static class ApiClientTokenNames
{
    public static string AuthorizationToken => "x-honeybook-authorization-token";

    public static string ApiVersion => "x-honeybook-contract";

    public static string UserId => "x-honeybook-user-id";

    public static string Fingerprint => "x-honeybook-fingerprint";

    public static string LocalStorageUserInfo => "LOCAL_STORAGE_USER_INFO";

    /// <summary>
    /// A case-insensitive set of the four header names that ApplyToAsync sends.
    /// LocalStorageUserInfo is not part of it.
    /// </summary>
    public static ImmutableHashSet<string> Headers { get; } = ImmutableHashSet.ToImmutableHashSet([
        AuthorizationToken,
        ApiVersion,
        UserId,
        Fingerprint
    ], StringComparer.InvariantCultureIgnoreCase);
}

public static class ApiClientTokens
{
    /// <summary>
    /// The fingerprint header value sent with the login request, before any token exists.
    /// </summary>
    public static string Fingerprint_Default => "Ade/2b4dtzbjQWYz336Kp75PBkCMGkmNnZSdoKAOpV4=";
}
