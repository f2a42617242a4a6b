/*
 * Turns an OAuth authorization code into a usable API client in two HTTP round trips. First it
 * form-posts the code with the application's key and secret to the shard's /oauth2/token. Then it
 * sends the returned access token to /oauth2/metadata to learn the data center. Each request
 * creates and disposes its own HTTP client. A missing result at any step ends the chain with null
 * instead of an exception from this code.
 */
using System.Net.Http;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.MailChimp;

public static class AuthorizationEndpoint
{
    public static Task<ApiClient?> GetApiClientAsync(this Application App, string Code)
    {
        return GetApiClientAsync(App, Code, App.RedirectUri);
    }

    /// <summary>
    /// Returns null when there is no token response, when the token is blank, or when the metadata
    /// has no DC. Otherwise it pairs the DC with the token. Callers that pass an explicit redirect
    /// URI must pass the same one used to build the authorize URL.
    /// </summary>
    public static async Task<ApiClient?> GetApiClientAsync(Application App, string Code, string RedirectUri)
    {
        ApiClient? ret = null;
        var arj = await GetAuthorizationResponseAsync(App, Code, RedirectUri).DefaultAwait();
        if (arj is not null)
        {
            var Token = arj.Access_Token;
            // The null check still matters because JSON can set the non-nullable property to null.
            if (Token is not null && Token.IsNotBlank())
            {
                var mrj = await GetMetadataAsync(App, Token).DefaultAwait();
                var DC = mrj?.DC;
                if (DC is not null)
                {
                    ret = new(DC, Token);
                }
            }
        }

        return ret;
    }

    public static Task<AuthorizationResponseJson?> GetAuthorizationResponseAsync(Application App, string Code)
    {
        return GetAuthorizationResponseAsync(App, Code, App.RedirectUri);
    }

    public static async Task<AuthorizationResponseJson?> GetAuthorizationResponseAsync(Application App, string Code, string RedirectUri)
    {
        AuthorizationResponseJson? arj = null;
        // If the code or the redirect URI is blank, no request is sent and null is returned.
        if (Code.IsNotBlank() && RedirectUri.IsNotBlank())
        {
            // The grant type is fixed to authorization_code. ToDictionary maps these properties
            // onto the OAuth form field names.
            var Query = new AuthorizationRequest()
            {
                Application_Key = App.Key,
                Application_Secret = App.Secret,
                Application_RedirectUri = RedirectUri,
                Grant_Type = "authorization_code",
                Code = Code,
            }.ToDictionary();
            using var Client = HttpClientFactory.Create();
            var TokenUrl = App.Shard.AuthHost.AbsoluteUri("/oauth2/token");
            var Request =
                HttpRequestMessageBuilders.Default
                .HttpPost()
                .Uri(TokenUrl)
                .FormContent(Query)
                ;
            var Response = await Client.SendAsync(Request).DefaultAwait();
            var Content = await Response.Content.ReadAsStringAsync().DefaultAwait();
            arj = ConfiguredJsonSerializers.Default.Deserialize<AuthorizationResponseJson>(Content);
        }

        return arj;
    }

    public static async Task<MetadataResponseJson?> GetMetadataAsync(Application App, string Token)
    {
        using var Client = HttpClientFactory.Create();
        var MetadataUrl = App.Shard.AuthHost.AbsoluteUri("/oauth2/metadata");
        var Request =
            HttpRequestMessageBuilders.Default
            .HttpGet()
            .Uri(MetadataUrl)
            .OAuthAuthorization(Token)
            ;
        var Response = await Client.SendAsync(Request).DefaultAwait();
        var Content = await Response.Content.ReadAsStringAsync().DefaultAwait();
        var ret = ConfiguredJsonSerializers.Default.Deserialize<MetadataResponseJson>(Content);
        return ret;
    }
}
