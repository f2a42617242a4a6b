/*
 * Builds the URL a user opens to authorize the application. It carries the client id, the
 * URL-encoded redirect URI and state, and a fixed query suffix.
 */
namespace UniversalMigrator.Connectivity.DropBox;

public static class AuthorizationUrl
{
    public static string ForApplication(Application App, string? State = null)
    {
        var redirectUri = App.RedirectUri;
        // A null state becomes empty, so the URL still carries "state=" with no value.
        if (State == null)
            State = string.Empty;
        var encodedRedirectUri = HttpUtility.UrlEncode(redirectUri);
        var encodedState = HttpUtility.UrlEncode(State);
        return $"{Schema}{App.Shard.AuthHost}{AuthorizationEndpointInfo.Authorization}?client_id={App.Key}&redirect_uri={encodedRedirectUri}&state={encodedState}{AuthorizationEndpointInfo.AuthorizationQuery}";
    }
}
