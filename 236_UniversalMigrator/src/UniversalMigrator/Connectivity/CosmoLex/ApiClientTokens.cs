/*
 * Builds an API client token from key/value pairs by looking up the access and refresh token
 * values under their fixed key names.
 */
namespace UniversalMigrator.Connectivity.CosmoLex;

public static class ApiClientTokens
{
    public static ApiClientToken? FromDictionary(IEnumerable<KeyValuePair<string, string>> Values)
    {
        ApiClientToken? Result = default;

        var access_token =
            Values
            .EmptyIfNull()
            .Where(x => x.Key.AsText().Equals([ApiClientTokenNames.AccessToken]))
            .Select(x => x.Value)
            .Coalesce();

        var refresh_token =
            Values
            .EmptyIfNull()
            .Where(x => x.Key.AsText().Equals([ApiClientTokenNames.RefreshToken]))
            .Select(x => x.Value)
            .Coalesce();

        // A token is returned only when both values are non-blank; a missing or blank one yields
        // null.
        if (access_token.IsNotBlank() && refresh_token.IsNotBlank())
        {
            Result =
                new ApiClientToken
                {
                    AccessToken = access_token,
                    RefreshToken = refresh_token
                };
        }

        return Result;
    }
}
