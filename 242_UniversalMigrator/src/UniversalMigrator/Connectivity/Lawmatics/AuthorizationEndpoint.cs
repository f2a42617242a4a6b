/*
 * Exchanges an OAuth authorization code for an access token. It posts the application's key and
 * secret, the given redirect URI and the code as form content to the shard's /oauth/token
 * endpoint, then deserializes the JSON reply. It returns null when the input is incomplete.
 */
namespace UniversalMigrator.Connectivity.Lawmatics;

public static class AuthorizationEndpoint
{
    public static async Task<AuthorizationResponseJson?> GetAuthorizationResponseAsync(Application?         App,
                                                                                       string?              Code,
                                                                                       string?              RedirectUri,
                                                                                       CancellationToken    Token = default)
    {
        AuthorizationResponseJson? Output = null;
        
        // A null application, a blank code or a blank redirect URI skips the request, and null is
        // returned. The RedirectUri argument is what gets sent, not App.RedirectUri.
        if (App != null && Code.IsNotBlank() && RedirectUri.IsNotBlank())
        {
            // ToDictionary drops blank values, so only filled fields become form fields.
            IDictionary<string, string> Parameters = new AuthorizationRequest
                                                     {
                                                         Application_Key = App.Key, 
                                                         Application_Secret = App.Secret, 
                                                         Application_RedirectUri = RedirectUri, 
                                                         Grant_Type = "authorization_code",
                                                         Code = Code
                                                     }.ToDictionary();
            
            using HttpClient             Client  = HttpClientFactory.Create();
            // The token path is resolved against the shard's API host, so each shard gets its own
            // token endpoint.
            string                       Url     = App.Shard.Api.AbsoluteUri("/oauth/token");
            IHttpRequestMessageBuilder   Builder = HttpRequestMessageBuilders.Default.HttpPost().Uri(Url).FormContent(Parameters);
            // The body is read as a string whatever the status code and passed straight to the
            // deserializer.
            string                       Content = await (await Client.SendAsync(Builder, Token)).Content.ReadAsStringAsync(Token);

            // A reply that deserializes to nothing leaves Output null, the same result as skipped
            // input.
            Output = ApiClientSerializer.Instance.Deserialize<AuthorizationResponseJson>(Content);
        }
        
        return Output;
    }
}
