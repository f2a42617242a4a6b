/*
 * Builds the user-consent URL for an application. The URL is the shard's authorization URI
 * followed by the key, redirect URI, response type and state query parts, with each value
 * URL-encoded. The object overload serializes the state to compact JSON first, while a string
 * argument binds to the string overload and is sent as is.
 */
namespace UniversalMigrator.Connectivity.Box;

/// <summary>
/// Request query string parameter used to apply for authorizationCode to acquire authorization form the user, then exchanging it for AccessToken;
/// </summary>
public static class AuthorizationUrl
{
    public static string ForApplication(Application Application,object State)
    {
        var state = AuthorizationJsonSerializer.Instance.Serialize(State);
        return ForApplication(Application, state);
    }
    public static string ForApplication(Application Application,string? State = default)
        => ForApplication(Application?.Shard?.AuthorizationUri(), Application?.Key, Application?.RedirectUri, State);
    public static string ForApplication(string? AuthorizationUri,string? Key, string? RedirectUri, string? State = default)
    {
        var ret = Constants.Resources.EmptyString;
        // Only the URI and key are required, and a null Application yields an empty string. A null
        // redirect URI or state encodes to null and appears as nothing. For example, key "a b"
        // becomes "a+b".
        if (AuthorizationUri.IsNotBlank() &&
            Key.IsNotBlank()
            )
        {
            var api_key  = System.Net.WebUtility.UrlEncode(Key);
            var redirect_uri = System.Net.WebUtility.UrlEncode(RedirectUri);
            var state = System.Net.WebUtility.UrlEncode(State);
            ret = $"{AuthorizationUri}{UniversalMigrator.Connectivity.Box.Constants.Resources.GET_AuthoizationUrl_API_Key}{api_key}{UniversalMigrator.Connectivity.Box.Constants.Resources.GET_AuthoizationUrl_API_RedirectUri}{redirect_uri}{UniversalMigrator.Connectivity.Box.Constants.Resources.GET_AuthoizationUrl_API_ResponseType}{UniversalMigrator.Connectivity.Box.Constants.Resources.GET_AuthoizationUrl_API_State}{state}";
        }

        return ret;
    }
}
