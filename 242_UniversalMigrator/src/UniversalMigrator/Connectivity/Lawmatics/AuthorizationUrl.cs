/*
 * Builds the browser URL that starts the OAuth authorization-code flow. It puts the URL-encoded
 * key, redirect URI and state into the query string of the shard's authorization URI.
 */
using System.Net;

namespace UniversalMigrator.Connectivity.Lawmatics;

public static class AuthorizationUrl
{
    /// <summary>
    /// Nulls pass through the application and shard, so a null application reaches the overload
    /// below with a null URI and yields an empty string.
    /// </summary>
    public static string ForApplication(Application?    Application, 
                                        string?         State = default)
        => ForApplication(Application?.Shard?.AuthorizationUri(), Application?.Key, Application?.RedirectUri, State);
    
    public static string ForApplication(string?    AuthorizationUri, 
                                        string?    Key, 
                                        string?    RedirectUri, 
                                        string?    State = default)
    {
        string Output = string.Empty;
            
        // Without an authorization URI or key the result is empty. A null redirect URI or state
        // encodes to null and becomes an empty parameter value.
        if (AuthorizationUri.IsNotBlank() && Key.IsNotBlank())
        {
            string Client   = WebUtility.UrlEncode(Key);
            string Redirect = WebUtility.UrlEncode(RedirectUri);
            string Sate     = WebUtility.UrlEncode(State);
                
            Output = $"{AuthorizationUri}?client_id={Client}&redirect_uri={Redirect}&response_type=code&state={Sate}";
        }
            
        return Output;
    }
}
