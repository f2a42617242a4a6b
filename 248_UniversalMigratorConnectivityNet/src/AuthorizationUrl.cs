/*
 * Builds an application's login URL on its shard's user host, with response type, client id,
 * redirect URI, scope and state as query pairs. Null values become Null, and RedirectUri defaults
 * to the application's own.
 */
namespace UniversalMigrator.Connectivity.NetDocuments;

public static class AuthorizationUrl
{
    public static string ForApplication(Application App, string? RedirectUri = null, string? State = null)
    {
        RedirectUri ??= App.RedirectUri;
        State ??= Null;
        return App.Shard.UserHost.AbsoluteUri(
            "/ui/native/Authentication/View/login.aspx", [
            (Text.response_type, Text.code),
            (Text.client_id, App.Key ?? Null),
            (Text.redirect_uri, RedirectUri ?? Null),
            (Text.scope, App.Scopes ?? Null),
            (Text.state, State ?? Null),
        ]);
    }
}
