namespace UniversalMigrator.Connectivity.TimeSolv
{
    /// <summary>
    /// authorization endpoint
    /// </summary>
    public static partial class AuthorizationEndpoint
    {
        /// <summary>
        /// gets api client for given application and an authorization code
        /// </summary>
        /// <param name="App">application</param>
        /// <param name="Code">authorization code</param>
        /// <returns>api client</returns>
        public static Task<ApiClient?> GetApiClientAsync(Application App, string Code) =>
            GetApiClientAsync(App, Code, App.RedirectUris.FirstOrDefault() ?? APP_REDIRECT_URI);

        /// <summary>
        /// gets api client for given application and an authorization code
        /// </summary>
        /// <param name="App">application</param>
        /// <param name="Code">authorization code</param>
        /// <param name="RedirectUri">redirect uri</param>
        /// <returns>api client</returns>
        public static async Task<ApiClient?> GetApiClientAsync(Application App, string Code, string RedirectUri)
        {
            ApiClient? ret = null;

            // A client is created only when the response carries a non-blank access token. Any
            // other outcome, including a failed exchange, yields null instead of an exception.
            if (await GetAuthorizationResponseAsync(App, Code, RedirectUri).DefaultAwait() is AuthorizationResponseJson { Access_Token: string value } &&
                value.IsNotBlank())
            {
                // The new client takes the application's shard, so its API calls go to the same
                // host that issued the token.
                ret = new (App.Shard, value);
            }

            return ret;
        }

        /// <summary>
        /// gets authorization response for given application and returned authorization code
        /// </summary>
        /// <param name="App">application</param>
        /// <param name="Code">authorization code</param>
        /// <returns>authorization response, or <c>null</c> if unable to determine</returns>
        public static Task<AuthorizationResponseJson?> GetAuthorizationResponseAsync(Application App, string Code) =>
            GetAuthorizationResponseAsync(App, Code, App.RedirectUris.FirstOrDefault() ?? APP_REDIRECT_URI);

        /// <summary>
        /// gets authorization response for given application and returned authorization code
        /// </summary>
        /// <param name="App">application</param>
        /// <param name="Code">authorization code</param>
        /// <param name="RedirectUri">redirect uri</param>
        /// <returns>authorization response, or <c>null</c> if unable to determine</returns>
        public static async Task<AuthorizationResponseJson?> GetAuthorizationResponseAsync(Application App, string Code, string RedirectUri)
        {
            AuthorizationResponseJson? ret = null;

            // A blank code or redirect uri skips the request entirely and returns null.
            if (Code.IsNotBlank() && RedirectUri.IsNotBlank())
            {
                // These fields are posted as form content with the authorization_code grant type.
                // The redirect uri must be the one used when the code was issued.
                var request = new AuthorizationRequest
                {
                    Application_Key = App.Key,
                    Application_Secret = App.Secret,
                    Application_RedirectUri = RedirectUri,
                    Grant_Type = "authorization_code",
                    Code = Code
                };
                var fields = request.ToDictionary();

                // A separate HttpClient is used here instead of the retrying sender, so the code
                // exchange is attempted only once.
                using (HttpClient Client = HttpClientFactory.Create())
                    if (HttpRequestMessageBuilders.Default
                        .HttpPost()
                        .Uri(API_SCHEME + App.Shard.HostName + API_AUTHORIZATION_PATH)
                        .FormContent(fields) is var builder &&
                        await Client.SendAsync(builder).DefaultAwait() is var response &&
                        await response.Content.ReadAsStringAsync().DefaultAwait() is var content)
                    {
                        // The body is deserialized whatever the HTTP status, so an error response
                        // may still yield an object whose access token is missing.
                        ret = ConfiguredJsonSerializers.Default.Deserialize<AuthorizationResponseJson>(content);
                    }
            }
            return ret;
        }
    }
}
