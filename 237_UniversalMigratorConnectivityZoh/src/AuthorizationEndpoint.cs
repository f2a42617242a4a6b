/*
 * Exchanges an OAuth authorization code for tokens by posting a form to the shard's accounts host
 * at /oauth/v2/token and turning the JSON reply into an ApiClientToken. The code-only overload
 * reuses the application's RedirectUri. The code-and-redirect overload builds an
 * AuthorizationRequest with grant type authorization_code. The request overload does the HTTP work
 * and returns null when the reply does not parse or holds no access token.
 */
using System.Net.Http;
using System.Threading;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Zoho;

public static class AuthorizationEndpoint
{
    public static Task<ApiClientToken?> GetAuthorizationResponseAsync(Application App, string Code, CancellationToken Token = default) =>
        GetAuthorizationResponseAsync(App, Code, App.RedirectUri, Token);

    public static async Task<ApiClientToken?> GetAuthorizationResponseAsync(Application App, AuthorizationRequest Input, CancellationToken Token = default)
    {
        ApiClientToken? ret = null;

        // The time is taken before the request, so expiry is measured from the start of the
        // exchange. For example, with Expires_In 3600 and a start at 10:00:00, Expires_At is
        // 11:00:00 even if the reply arrives later.
        DateTimeOffset Now = DateTimeOffset.Now;

        using HttpClient Client = HttpClientFactory.Create();

        // Form keys are the AuthorizationRequest property names, and blank fields are left out.
        IDictionary<string, string?> QueryDictionary = Input.ToDictionary();

        IHttpRequestMessageBuilder r
            = HttpRequestMessageBuilders.Default
                .HttpPost()
                    .Uri("https://" + App.Shard.Host_Accounts + "/oauth/v2/token")
                .FormContent(QueryDictionary);

        string json = await (await Client.SendAsync(r, Token).DefaultAwait()).Content.ReadAsStringAsync(Token).DefaultAwait();

        AuthResponseJson? o = ConfiguredJsonSerializers.Default.Deserialize<AuthResponseJson>(json);
        if (o is not null)
        {
            AuthResponseJson AuthTokenJson = o;
            if (AuthTokenJson.Access_Token?.IsNotBlank() == true)
            {
                DateTimeOffset? ExpiresAt = null;
                // A zero or negative lifetime leaves Expires_At null instead of an instant at or
                // before the start.
                if (AuthTokenJson.Expires_In > 0)
                {
                    ExpiresAt = Now.AddSeconds(AuthTokenJson.Expires_In);
                }

                ret = new()
                {
                    Api_Domain = AuthTokenJson.Api_Domain,
                    Access_Token = AuthTokenJson.Access_Token,
                    Refresh_Token = AuthTokenJson.Refresh_Token,
                    Scope = AuthTokenJson.Scope,
                    Token_Type = AuthTokenJson.Token_Type,

                    Expires_At = ExpiresAt,
                };
            }
        }

        return ret;
    }

    public static async Task<ApiClientToken?> GetAuthorizationResponseAsync(Application App, string Code, string RedirectUri, CancellationToken Token = default)
    {
        ApiClientToken? ret = null;

        // A blank code or redirect address returns null without making any HTTP call.
        if (Code.IsNotBlank() && RedirectUri.IsNotBlank())
        {
            AuthorizationRequest Input = new()
            {
                Application_Key = App.Key,
                Application_Secret = App.Secret,
                Application_RedirectUri = RedirectUri,
                Grant_Type = "authorization_code",
                Code = Code
            };

            ret = await GetAuthorizationResponseAsync(App, Input, Token).DefaultAwait();
        }

        return ret;
    }
}
