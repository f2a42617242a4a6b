namespace UniversalMigrator.Connectivity.PracticePanther;

/// <summary>
/// Represents an object used to construct an authorization URL, usually used
/// to initiate the OAuth 2.0 authorization code grant flow.
/// </summary>
public static class AuthorizationUrl
{
    /// <summary>
    /// A null RedirectUri falls back to the application's own; a null State becomes an empty state
    /// parameter. Both are URL-encoded, while client_id is inserted as-is.
    /// </summary>
    public static string ForApplication(Application App, string RedirectUri = null, string? State = null)
    {
        RedirectUri ??= App.RedirectUri;
        State ??= String.Empty;
        State = System.Web.HttpUtility.UrlEncode(State);
        RedirectUri = System.Web.HttpUtility.UrlEncode(RedirectUri);

        return $"https://{App.Shard.HostName}/oauth2/authorize?client_id={App.Key}&response_type=code&redirect_uri={RedirectUri}&state={State}";
    }
}
