/*
 * Builds the OAuth authorize URL that starts a PKCE authorization-code sign-in for an application.
 * A state object is first turned into JSON, by default with ApiClientSerializer, and passed on as
 * the state parameter. The string overload then checks the application's client id, scopes,
 * redirect URI, shard host and the PKCE challenge and method before it composes the URL on the
 * shard's auth host.
 */
namespace UniversalMigrator.Connectivity.LandeDex;
public static class AuthorizationUrl
{
    [SuppressMessage("Code Analysis", "RSEXPERIMENTAL002", Justification = "Experimental")]
    public static string SerializeState(object State, ConfiguredJsonSerializer? StateSerializer = null)
    {
        // A null StateSerializer falls back to the shared ApiClientSerializer settings.
        var serializer = StateSerializer ?? ApiClientSerializer.Instance;
        var json = serializer.Serialize(State);
        return json;
    }

    [SuppressMessage("Code Analysis", "RSEXPERIMENTAL002", Justification = "Experimental")]
    public static string ForApplication(ApiClientApplication Application, PkceValue Pkce, object State, ConfiguredJsonSerializer? StateSerializer = null)
    {
        var state = SerializeState(State, StateSerializer);
        return ForApplication(Application, Pkce, state);
    }

    /// <param name="State">state query parameter to add</param>
    public static string ForApplication(ApiClientApplication Application, PkceValue Pkce, string? State = null)
    {
        // Each required piece is checked in turn, and the first missing or blank one leaves the
        // result as an empty string, so callers must treat an empty return as failure.
        var ret = string.Empty;
        var clientid = Application?.Key;
        if (clientid is { } && clientid.IsNotBlank())
        {
            var scopes = Application?.Scopes;
            if (scopes is {} s)
            {
                // Scopes are space-separated as OAuth expects, so ["openid", "offline_access"]
                // becomes "openid offline_access"; a joined scope that fails IsNotBlank gives no
                // URL.
                var scope = s.JoinSpace()!;
                if (scope is {} && scope.IsNotBlank())
                {
                    var redirect = Application?.RedirectUri!;
                    if (redirect is {} && redirect.IsNotBlank())
                    {
                        var host = Application?.Shard?.AuthHost;
                        if (host is not null)
                        {
                            var challenge        = Pkce?.Code_Challenge;
                            if (challenge is {})
                            {
                                var challenge_method = Pkce?.Code_Challenge_Method;
                                if (challenge_method is {})
                                {
                                    // The nonce is a fresh GUID on each call, so two calls with
                                    // the same inputs give different URLs; prompt=consent is
                                    // always sent, and State may be null when no state was given.
                                    ret = host.AbsoluteUri("/connect/authorize"
                                                          , (IdentityModel.OidcConstants.AuthorizeRequest.ResponseType,        IdentityModel.OidcConstants.ResponseTypes.Code)
                                                          , (IdentityModel.OidcConstants.AuthorizeRequest.ClientId,            clientid)
                                                          , (IdentityModel.OidcConstants.AuthorizeRequest.Scope,               scope)
                                                          , (IdentityModel.OidcConstants.AuthorizeRequest.State,               State)
                                                          , (IdentityModel.OidcConstants.AuthorizeRequest.RedirectUri,         redirect)
                                                          , (IdentityModel.OidcConstants.AuthorizeRequest.Nonce,               $"{Guid.NewGuid()}")
                                                          , (IdentityModel.OidcConstants.AuthorizeRequest.CodeChallenge,       challenge)
                                                          , (IdentityModel.OidcConstants.AuthorizeRequest.CodeChallengeMethod, challenge_method)
                                                          , (IdentityModel.OidcConstants.AuthorizeRequest.Prompt,              IdentityModel.OidcConstants.PromptModes.Consent)
                                                           );
                                }
                            }
                        }
                    }
                }
            }
        }
        return ret;
    }
}
