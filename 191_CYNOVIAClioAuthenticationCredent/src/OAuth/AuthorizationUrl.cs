using System.Web;

namespace CYNOVIA.Clio.Authentication.OAuth;

/// <summary>
/// Builds the address of the shard's authorize page for an application.
/// </summary>
public static class AuthorizationUrl
{
    /// <summary>
    /// The authorize page asking for a code; RedirectUri defaults to the application's first
    /// registered one, State to empty.
    /// </summary>
    public static string ForApplication(Application Application, string? RedirectUri = null, string? State = null)
    {
        RedirectUri ??= Application.RedirectUris.FirstOrDefault() ?? "";

        return $"{Application.Shard?.OAuthAuthorizationUri}?response_type=code&client_id={HttpUtility.UrlEncode(Application.Key)}&redirect_uri={HttpUtility.UrlEncode(RedirectUri)}&state={HttpUtility.UrlEncode(State ?? "")}";
    }
}
