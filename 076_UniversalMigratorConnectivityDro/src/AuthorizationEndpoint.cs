/*
 * Gets access tokens by posting form fields to the token path on the application's shard API host.
 * Both public methods build an AuthorizationRequest: one for the refresh grant, one for the
 * authorization-code grant. That request is flattened to a dictionary, posted as form content
 * through an HttpClient-based sender, and the JSON reply is read into an ApiClientToken. A
 * relative Expires_In becomes an absolute Expires_At. A refreshed token also keeps the refresh
 * token and identity fields of the token it replaces.
 */
namespace UniversalMigrator.Connectivity.DropBox;

public static class AuthorizationEndpoint
{
    /// <summary>
    /// Returns null when App is null, when there is no refresh token, or when the token call fails
    /// or does not parse.
    /// </summary>
    public static async Task<ApiClientToken?> RefreshTokenAsync(Application App, ApiClientToken? ApiClientToken, CancellationToken Token = default)
    {
        ApiClientToken? ret = null;
        if (App != null)
        {
            var RefreshToken = ApiClientToken?.Refresh_Token;
            if (RefreshToken != null)
            {
                var request = new AuthorizationRequest
                {
                    Application_Key = App.Key,
                    Application_Secret = App.Secret,
                    Grant_Type = FieldNames.Refresh_Token,
                    Refresh_Token = RefreshToken,
                };
                ret = await GetAccessTokenAsync(App, request, Token).DefaultAwait();
                // The old token's refresh token, account id, scope and uid overwrite whatever the
                // reply held, so the result can be refreshed again with the same refresh token.
                if (ret != null)
                    ret = ret with
                    {
                        Refresh_Token = RefreshToken,
                        Account_Id = ApiClientToken?.Account_Id,
                        Scope = ApiClientToken?.Scope,
                        Uid = ApiClientToken?.Uid
                    };
            }
        }
        return ret;
    }

    public static async Task<ApiClientToken?> GetAuthorizationResponseAsync(Application App, string Code, string RedirectUri, CancellationToken Token = default)
    {
        ApiClientToken? ret = null;
        // A blank code or redirect URI sends nothing and returns null. The redirect URI goes into
        // the form, unlike in a refresh.
        if (App != null && Code.IsNotBlank() && RedirectUri.IsNotBlank())
        {
            var request = new AuthorizationRequest
            {
                Application_Key = App.Key,
                Application_Secret = App.Secret,
                Application_RedirectUri = RedirectUri,
                Grant_Type = FieldNames.Authorization_Code,
                Code = Code
            };
            ret = await GetAccessTokenAsync(App, request, Token).DefaultAwait();
        }
        return ret;
    }

    static Task<ApiClientToken?> GetAccessTokenAsync(Application App, AuthorizationRequest Request, CancellationToken Token)
    {
        var x = Request.ToDictionary();
        return GetAccessTokenAsync(App, x, Token);
    }

    static async Task<ApiClientToken?> GetAccessTokenAsync(Application App, IDictionary<string, string> Content, CancellationToken Token)
    {
        ApiClientToken? ret = null;
        if (App != null)
        {
            var message = HttpRequestMessageBuilders.Default
                .HttpPost()
                .Uri($"{Schema}{App.Shard.ApiHost}{AuthorizationEndpointInfo.Content}")
                .FormContent(Content);
            ret = await GetAccessTokenAsync(message, Token).DefaultAwait();
        }
        return ret;
    }

    /// <summary>
    /// Picks the default sender; the overload below takes the sender as a parameter, so the parsing
    /// and expiry steps do not depend on how the request is sent.
    /// </summary>
    static Task<ApiClientToken?> GetAccessTokenAsync(IHttpRequestMessageBuilder Message, CancellationToken Token) => GetAccessTokenAsync(HttpRequestMessageSenders.SendUsingHttpClient(default(HttpClient)), Message, Token);

    static async Task<ApiClientToken?> GetAccessTokenAsync(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, IHttpRequestMessageBuilder Message, CancellationToken Token)
    {
        // The time is taken before the send, so expiry counts from the start of the request. For
        // example, Expires_In 14400 read at 10:00:00 gives Expires_At 14:00:00, never later than
        // the true expiry.
        var Now = DateTimeOffset.Now;
        var response = await Sender.SendAsync(Message, Token).DefaultAwait();
        if (!response.IsSuccessStatusCode)
            return null;
        // The body is parsed only for a success status. A body that does not parse as a token gives
        // null or a token with empty fields.
        var json = await response.Content.ReadAsStringAsync(Token).DefaultAwait();
        var ret = ConfiguredJsonSerializers.Default.Deserialize<ApiClientToken>(json);
        if (ret != null)
        {
            // Expires_At is set only when Expires_In is present; otherwise the parsed value is
            // kept.
            if (ret.Expires_In is long expiresIn)
                ret = ret with { Expires_At = Now.AddSeconds(expiresIn) };
        }
        return ret;
    }
}
