/*
 * Gets an OAuth authorization code for an application by replaying the browser consent flow over
 * the given HttpClient. It first GETs the application's authorization URL, then POSTs the consent
 * form with the XSRF token to the shard's authorization URI. The code is read from the query of
 * the request message attached to the final response. An empty string is returned when the
 * application is null or that query has no code.
 */
using CYNOVIA.Clio.Authentication.OAuth;
using CYNOVIA.Clio.Http;
using CYNOVIA.Clio.Http.Uris;
using System.Net.Http.Json;

namespace CYNOVIA.Clio.Authentication.Credentials;

public static class ApplicationAuthenticationProvider
{
    public static async Task<string> GetOAuthCodeAsync(Application Application, string XsrfToken, HttpClient HttpClient, string? State = null, CancellationToken Token = default)
    {
        var ret = "";

        // The pattern match skips all requests when Application is null.
        if (Application is { } App)
        {
            var Sender = SessionAuthenticationProvider.CreateMessageSender(HttpClient);

            // The same State is used here and in the POSTed form below.
            var AuthorizationUrl = OAuth.AuthorizationUrl.ForApplication(Application, State: State);
            var HttpRequestMessageBuilder = HttpRequestMessageBuilders.Default.HttpGet().Uri(AuthorizationUrl);
            (await Sender.SendAsync(HttpRequestMessageBuilder, Token)).Ignore();

            // Keys are case-insensitive. A missing redirect URI or state is sent as an empty
            // string, not left out.
            Dictionary<string, string> Parameters = new(StringComparer.InvariantCultureIgnoreCase)
                     {
                         ["utf8"] = "✓",
                         ["authenticity_token"] = XsrfToken,
                         ["response_type"] = "code",
                         ["client_id"] = App.Key,
                         ["redirect_uri"] = App.RedirectUris.FirstOrDefault() ?? "",
                         ["state"] = State ?? "",
                         ["scope"] = "offline_access",
                         ["authorize"] = "true",
                     };

            var AuthenticationHttpRequestMessageBuilder = HttpRequestMessageBuilders
                                                          .Default
                                                          .HttpPost()
                                                          .Uri(App.Shard.OAuthAuthorizationUri)
                                                          .FormContent(Parameters);

            var AuthenticationHttpResponseMessage = await Sender.SendAsync(AuthenticationHttpRequestMessageBuilder, Token);

            $"{AuthenticationHttpResponseMessage?.RequestMessage?.RequestUri}".Ignore();

            // The redirect-following sender leaves the last request on the response, so a query
            // like "?code=abc&state=x" yields "abc". A missing query parses as empty and gives no
            // code.
            if (System.Web.HttpUtility.ParseQueryString(AuthenticationHttpResponseMessage?.RequestMessage?.RequestUri?.Query ?? "")["code"] is { } Code)
            {
                ret = Code;
            }
        }

        return ret;
    }
}
