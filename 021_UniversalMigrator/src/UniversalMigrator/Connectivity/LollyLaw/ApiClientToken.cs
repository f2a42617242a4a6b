/*
 * Wraps the API access token and converts it to and from a map keyed by cookie name. Both
 * factories return null instead of a token when they find no non-blank value. ApiClientTokenNames
 * supplies the cookie and header names the client uses.
 */
namespace UniversalMigrator.Connectivity.LollyLaw;

public record ApiClientToken
    : DisplayRecord
{
    /// <summary>
    /// Equality and the hash both fold AccessToken into the base record's values, so two tokens
    /// match only when their access tokens are equal.
    /// </summary>
    public override int GetHashCode()
        => base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(AccessToken);

    public virtual bool Equals(ApiClientToken? other)
        => ReferenceEquals(this, other)
            || base.Equals(other)
            && AccessToken == other.AccessToken
            ;

    public required string AccessToken { get; init; }

    public IDictionary<string, string> ToDictionary()
        => new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase)
        {
            { ApiClientTokenNames.Cookie_AccessToken, AccessToken }
        };
}

public static class ApiClientTokens
{
    public static ApiClientToken? FromValue(string? Input)
    {
        ApiClientToken? ret = null;

        if (Input.IsNotBlank())
        {
            ret = new()
            {
                AccessToken = Input
            };
        }

        return ret;
    }

    public static ApiClientToken? FromDictionary(IEnumerable<KeyValuePair<string, string>>? Values)
    {
        ApiClientToken? ret = null;

        // A null sequence is treated as empty. Only entries whose key is the access-token cookie
        // name are passed to Coalesce.
        string Input = Values
            .EmptyIfNull()
            .Where(x => x.Key.AsText().Equals(ApiClientTokenNames.Cookie_AccessToken))
            .Select(x => x.Value)
            .Coalesce();

        if (Input.IsNotBlank())
        {
            ret = new()
            {
                AccessToken = Input
            };
        }

        return ret;
    }
}

public static class ApiClientTokenNames
{
    #region Cookies

    public static string Cookie_AccessToken { get; } = "access_token";

    public static string Header_UserType { get; } = "User-Type";

    public static string Header_UserType_DefaultValue { get; } = "app";

    /// <summary>
    /// Lookups in this set ignore case.
    /// </summary>
    public static ImmutableHashSet<string> Cookies { get; }
            = new string[]
            {
                Cookie_AccessToken,
            }.ToImmutableHashSet(StringComparer.InvariantCultureIgnoreCase);

    #endregion
}
