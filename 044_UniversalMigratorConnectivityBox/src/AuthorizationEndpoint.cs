/*
 * Exchanges an authorization code for tokens and wraps them in an ApiClient.
 * GetAuthorizationResponseAsync builds an AuthorizationRequest, flattens it into form fields,
 * posts them to the application's shard API host and deserializes the reply. GetApiClientAsync
 * calls it and builds a client only when an access token came back. Each two-argument overload
 * falls back to the application's own redirect URI.
 */
using System.IO;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.Box;

/// <summary>
/// Authenticate and generate a new APIClient, including user Refresh Token.
/// </summary>
public static class AuthorizationEndpoint
{
    public static async Task<ApiClient?> GetApiClientAsync(Application App,string Code)
    => await GetApiClientAsync(App, Code, App.RedirectUri);
    public static async Task<ApiClient?> GetApiClientAsync(Application App,string Code,string RedirectUri)
    {
        var ret = default(ApiClient?);
        var authorization = await GetAuthorizationResponseAsync(App, Code, RedirectUri);
        // The property pattern rejects both a null response and a null token in one test, so a
        // failed or empty exchange returns null instead of a client.
        if (
            authorization?.Access_Token is { } access_token &&
            access_token.IsNotBlank()
            )
            ret = ApiClient.FromRefreshToken(App,authorization.Refresh_Token,authorization.Access_Token);
        return ret;
    }

    public static async  Task<AuthorizationResponseJson?> GetAuthorizationResponseAsync(Application App, string Code) 
        => await GetAuthorizationResponseAsync(App, Code, App.RedirectUri);
    public static async  Task<AuthorizationResponseJson?> GetAuthorizationResponseAsync(Application App,string Code, string RedirectUri) 
    {
        var ret = default(AuthorizationResponseJson?);
        // A blank code or redirect URI skips the request entirely and the method returns null.
        if (
            Code.IsNotBlank() &&
            RedirectUri.IsNotBlank()
            )
        {
            var request = new AuthorizationRequest
            {
                Application_Key = App.Key,
                Application_Secret = App.Secret,
                Application_RedirectUri = RedirectUri,
                Grant_Type = UniversalMigrator.Connectivity.Box.Constants.Resources.AuthenticationGrantType,
                Code = Code
            };
            var parameters = request.ToDictionary();
            // The HTTP client is disposed when the method returns, after the response body has
            // been read.
            using var client = HttpClientFactory.Create();
            var requestUri = App.Shard.ApiHost.AbsoluteUri(UniversalMigrator.Connectivity.Box.Constants.Resources.AuthenticationPath);
            var message = HttpRequestMessageBuilders.Default
                .HttpPost()
                .Uri(requestUri)
                .FormContent(parameters)
                ;
            var response = await client.SendAsync(message);
            var json = await response.Content.ReadAsStringAsync();
            ret = AuthorizationJsonSerializer.Instance.Deserialize<AuthorizationResponseJson>(json);
        }
        return ret;
    }
}
