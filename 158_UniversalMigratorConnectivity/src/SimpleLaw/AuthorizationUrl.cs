using System;
using System.Net;
using Store = SimpleLaw.Externally.API;

namespace UniversalMigrator.Connectivity.SimpleLaw;

public static class AuthorizationUrl
{
    /// <summary>Authorization URL for applying for a REST API Authorization Grant.</summary>
    /// <param name="Application">The application requesting authorization.</param>
    /// <param name="State">The value you would like passed back after authorization.</param>
    /// <returns>URL for the Authorization prompt.</returns>
    public static string ForApplication(Application? Application, string? State = null) =>
        ForApplication(Application?.Shard?.AuthorizationUri(), Application?.Key, Application?.RedirectUri, State);

    /// <summary>Authorization URL for applying for a REST API Authorization Grant.</summary>
    /// <param name="AuthorizationUri">The Authorization URI of the shard the application requests access to.</param>
    /// <param name="Key">The application key requesting access.</param>
    /// <param name="RedirectUri">Where a user should be redirected after authenticating with their username and password.</param>
    /// <param name="State">The value you would like passed back after authorization.</param>
    /// <returns>URL for the Authorization prompt.</returns>
    public static string ForApplication(string? AuthorizationUri, string? Key, string? RedirectUri, string? State = null)
    {
        // Without both a URI and a key this returns the bare authorize value, not a full link.
        string Result = Store.Ouath.Authorize;
        if (AuthorizationUri.IsNotBlank() && Key.IsNotBlank())
        {
            // Each value is URL-encoded so characters like & or = in it cannot split the query
            // string.
            string Page = WebUtility.UrlEncode(Key);
            string Uri = WebUtility.UrlEncode(RedirectUri);
            // A null State still adds an empty state parameter, since the query is always built
            // with all four parameters.
            string Encoded = WebUtility.UrlEncode(State);
            Result = $"{AuthorizationUri}?response_type=code&client_id={Page}&redirect_uri={Uri}&state={Encoded}";
        }
        return Result;
    }
}
