using System.Linq;
using System.Net;

namespace UniversalMigrator.Connectivity.SalesForceBase;

/// <summary>
/// The authorization url
/// </summary>
public static class AuthorizationUrl
{
    /// <summary>
    /// Gets the authorization URL for the specified app
    /// </summary>
    /// <param name="Application">The application to get the authorization url for</param>
    /// <param name="State">the state id.</param>
    /// <returns>Returns the authorization URL</returns>
    public static string ForApplication(Application Application, string? State = default) =>
        ForApplication(Application?.Shard?.AuthorizationUri(), Application?.Key, Application?.RedirectUris.FirstOrDefault(), State);

    /// <summary>
    /// Gets the authorization URL for the specified app
    /// </summary>
    /// <param name="AuthorizationUri">The authorization URL</param>
    /// <param name="Key">The application authorization key</param>
    /// <param name="RedirectUri">The redirect URI</param>
    /// <param name="State">the state.</param>
    /// <returns>Returns the authorization URL</returns>
    public static string ForApplication(string? AuthorizationUri, string? Key, string? RedirectUri, string? State = default)
    {
        // Empty is the result whenever the preconditions below fail, including when the
        // application passed to the other overload is null.
        var Result = string.Empty;
        // Both the authorization URI and the key must be non-blank. If either is missing, the
        // method returns an empty string instead of throwing, so callers must check for empty to
        // detect an application that cannot be authorized.
        if (AuthorizationUri.IsNotBlank() && Key.IsNotBlank())
        {
            var EncodedKey = WebUtility.UrlEncode(Key);
            var EncodedRedirectUri = WebUtility.UrlEncode(RedirectUri);
            var EncodedState = WebUtility.UrlEncode(State);
            // Each value is URL-encoded before insertion, so a key, redirect or state containing
            // '&', '=' or spaces cannot break the query string. A null redirect URI or state
            // leaves its parameter present but empty.
            Result = $"{AuthorizationUri}?response_type=token&client_id={EncodedKey}&redirect_uri={EncodedRedirectUri }&state={EncodedState}";
        }

        return Result;
    }
}
