/*
 * Obtains ZenleVik OAuth2 tokens by posting form fields to oauth2/token on the shard's auth host.
 * GetRefreshTokenResponseAsync builds a refresh-token grant from the application's key and secret
 * and passes it to GetAuthorizationResponseAsync. That method sends the request, parses the JSON
 * reply and adds an absolute expiry. Missing input or a non-success status yields null rather than
 * an exception, so callers must check the result.
 */
using System.Net.Http;

namespace UniversalMigrator.Connectivity.ZenleVik;

/// <summary>
/// Performs ZenleVik Authorization.
/// </summary>
public static class AuthorizationEndpoint
{
    /// <summary>
    /// Gets a new <see cref="AuthorizationResponseJson"/> using refresh token authorization.
    /// </summary>
    public static async Task<AuthorizationResponseJson?> GetRefreshTokenResponseAsync(
        Application? App,
        string? RefreshToken,
        CancellationToken Token = default)
    {
        AuthorizationResponseJson? result = null;

        // A blank refresh token counts as missing, so no request is sent.
        if (App is not null
            && RefreshToken.IsNotBlank())
        {
            AuthorizationRequest input = new AuthorizationRequest()
            {
                Application_Key     = App.Key,
                Application_Secret  = App.Secret,
                Grant_Type          = OAuth2GrantType.RefreshToken,
                Refresh_Token       = RefreshToken,
            };
            result = await GetAuthorizationResponseAsync(App, input, Token).DefaultAwait();
        }

        return result;
    }

    /// <summary>
    /// Gets a new <see cref="AuthorizationResponseJson"/> using a provided <see cref="AuthorizationRequest"/>.
    /// </summary>
    public static async Task<AuthorizationResponseJson?> GetAuthorizationResponseAsync(
        Application? App,
        AuthorizationRequest? Input,
        CancellationToken Token = default)
    {
        AuthorizationResponseJson? result = null;

        if (App is not null
            && Input is not null)
        {
            // The time is captured before sending, so Expires_At counts from the start of the
            // request: an Expires_In of 3600 gives now plus one hour.
            DateTimeOffset now = DateTimeOffset.Now;

            // Only non-blank request properties become form fields, each keyed by its property
            // name.
            IDictionary<String, String> content = Input.ToDictionary();

            using (HttpClient? client = HttpClientFactory.Create())
            {
                // The token path is resolved against the auth host of the application's own shard.
                String requestUri = App.Shard.AuthHost.AbsoluteUri("oauth2/token");
                IHttpRequestMessageBuilder builder = HttpRequestMessageBuilders.Default
                    .HttpPost()
                    .SetBuliderDiagnosticHeaders()
                    .Uri(requestUri)
                    .FormContent(content);

                HttpResponseMessage response = await client.SendAsync(builder, Token).DefaultAwait();
                // Returning here still disposes the client, because the return is inside the using
                // block.
                if (!response.IsSuccessStatusCode)
                    return null;

                // The body is read and parsed only for a success status code; an error reply
                // returns null above.
                String value = await response.Content.ReadAsStringAsync(Token).DefaultAwait();

                result = ConfiguredJsonSerializers.Default.Deserialize<AuthorizationResponseJson>(value);

                // Calculate the "expires at" value.
                if (result is not null
                    && result.Expires_In is long expires_in)
                {
                    // The record is copied with Expires_At set, and every parsed field keeps its
                    // value.
                    result = result with { Expires_At = now.AddSeconds(expires_in) };
                }
            }
        }

        return result;
    }
}
