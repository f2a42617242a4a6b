/*
 * Obtains OAuth tokens by posting an AuthorizationRequest as form fields to the shard's token
 * endpoint and parsing the JSON reply. The refresh helper builds a refresh-token request, hands it
 * to GetAuthorizationResponseAsync, then restores the old refresh token when the reply omits one.
 * Both return null when their inputs are missing or the server answers with an error status.
 */
#region

using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Text.Json;

#endregion

namespace UniversalMigrator.Connectivity.Google;

public static class AuthorizationEndpoint
{
    public static async Task<AuthorizationResponseJson?> GetRefreshTokenResponseAsync(
        Application App,
        string RefreshToken,
        CancellationToken Token = default
    )
    {
        AuthorizationResponseJson? AuthorizationResponse = null;

        // A null app or a blank refresh token skips the request and returns null.
        if (App is not null && RefreshToken.IsNotBlank())
        {
            // Grant_Type is the property name itself, the text Refresh_Token.
            AuthorizationRequest Input =
                new()
                {
                    Application_Key = App.Key,
                    Application_Secret = App.Secret,
                    Grant_Type = nameof(Input.Refresh_Token),
                    Refresh_Token = RefreshToken,
                };

            AuthorizationResponse = await GetAuthorizationResponseAsync(App, Input, Token);

            // A refresh reply may leave the refresh token out; copying the one sent keeps the
            // record usable for the next refresh. A null reply skips this because the test is "is
            // true".
            if (AuthorizationResponse?.Refresh_Token.IsBlank() is true)
            {
                AuthorizationResponse = AuthorizationResponse with
                {
                    Refresh_Token = RefreshToken,
                };
            }
        }

        return AuthorizationResponse;
    }

    public static async Task<AuthorizationResponseJson?> GetAuthorizationResponseAsync(
        Application App,
        AuthorizationRequest Input,
        CancellationToken Token = default
    )
    {
        AuthorizationResponseJson? AuthorizationResponse = null;

        if (App is not null && Input is not null)
        {
            // Captured before the request, so Expires_At is counted from send time and falls
            // slightly early rather than late.
            DateTimeOffset Now = DateTimeOffset.Now;
            IDictionary<string, string> Parameters = Input.ToDictionary();

            // A new client is created and disposed on each call.
            using (HttpClient Client = HttpClientFactory.Create())
            {
                //Request and Response.
                string Url = App.Shard.TokenHost.AbsoluteUri("token");

                IHttpRequestMessageBuilder Request = HttpRequestMessageBuilders
                    .Default.HttpPost()
                    .SetBuliderDiagnosticHeaders()
                    .Uri(Url)
                    .FormContent(Parameters);

                // An error status returns null; only a success reply is parsed, and unmatched
                // fields stay null.
                HttpResponseMessage Response = await Client.SendAsync(Request, Token);
                if (!Response.IsSuccessStatusCode)
                    return null;

                //Assign JSON Response.
                string ApiResponse = await Response.Content.ReadAsStringAsync(Token);

                AuthorizationResponse = ApiClientSerializer.Instance.Deserialize<AuthorizationResponseJson>(
                    ApiResponse
                );

                //Assign Expires At.
                if (
                    AuthorizationResponse is AuthorizationResponseJson Json
                    && Json.Expires_In is long Seconds
                )
                {
                    // Turns the relative lifetime into a point in time: Expires_In 3600 with Now
                    // at 10:00 gives Expires_At 11:00. A reply without Expires_In keeps Expires_At
                    // null.
                    AuthorizationResponse = AuthorizationResponse with
                    {
                        Expires_At = Now.AddSeconds(Seconds),
                    };
                }
            }
        }

        return AuthorizationResponse;
    }
}
