/*
 * Exchanges an authorization code or a refresh token for an ApiClientToken by posting a form to
 * the shard's /api/oauth/token endpoint. The code and refresh overloads only check their inputs,
 * build an ApiClientTokenRequest from the Application, and pass it to the Shard overload. That
 * overload makes the HTTP call through a client created by SessionAuthenticationProvider. A failed
 * status yields null, and a successful body is deserialized and given an absolute expiry.
 * Application carries the shard, client key, secret and redirect URIs that these requests draw on.
 */
using HtmlAgilityPack;
using CYNOVIA.FenviRex.Authentication.Session;
using System;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

namespace CYNOVIA.FenviRex
{
    public static class AuthenticationEndpoint
    {
        public static Task<ApiClientToken?> RefreshTokenAsync(Application App, ApiClientToken? ApiClientToken, CancellationToken Token = default)
        {
            // A null token passes a null refresh string on, so the outcome depends on the checks
            // in the next overload.
            return RefreshTokenAsync(App, ApiClientToken?.Refresh_Token, Token);
        }

        public static async Task<ApiClientToken?> RefreshTokenAsync(Application? App, string? RefreshToken, CancellationToken Token = default)
        {
            ApiClientToken? ApiClientToken = null;
            // Returns null without any network call when App is null or the refresh token fails
            // IsNotBlank.
            if (
                App != null &&
                RefreshToken.IsNotBlank()
            )
            {
                var Request = new ApiClientTokenRequest()
                    .WithApplication(App)
                    .WithRefreshToken(RefreshToken)
                ;

                ApiClientToken = await GetTokenAsync(App.Shard, Request, Token).DefaultAwait();
            }

            return ApiClientToken;
        }

        public static async Task<ApiClientToken?> GetTokenAsync(Application App, string Code, CancellationToken Token = default)
        {
            ApiClientToken? ApiClientToken = null;
            // Same guard as the refresh path: a null App or a code that fails IsNotBlank returns
            // null without sending a request.
            if (
                App != null &&
                Code.IsNotBlank()
            )
            {
                var Request = new ApiClientTokenRequest()
                    .WithApplication(App)
                    .WithCode(Code)
                ;

                ApiClientToken = await GetTokenAsync(App.Shard, Request, Token).DefaultAwait();
            }

            return ApiClientToken;
        }

        public static async Task<ApiClientToken?> GetTokenAsync(Shard Endpoint, ApiClientTokenRequest Request, CancellationToken Token = default)
        {
            // A new client and sender are created for each token request.
            SessionAuthenticationProvider.CreateHttpClient(out var Client, out var Cookies);
            var Sender = SessionAuthenticationProvider.CreateMessageSender(Client);

            //Request Content
            var HttpRequest = HttpRequestMessageBuilders.Default

                //HttpMethod
                .HttpPost()

                //Uri
                .Uri($"https://{Endpoint.HostName}/api/oauth/token")

                //Content
                .FormContent(Request.ToDictionary())
            ;

            //Response
            var HttpResponse = await Sender.SendAsync(HttpRequest, Token).DefaultAwait();

            // Any non-success status returns null without reading the body, the same result a
            // caller gets for missing input.
            if (!HttpResponse.IsSuccessStatusCode)
            {
                return null;
            }

            //Deserialize
            var Tx = await HttpResponse.Content.ReadAsStringAsync(Token).DefaultAwait();

            //Response Content
            var Json = ApiClientSerializer.Instance.Deserialize<ApiClientToken>(Tx);
            // Expires_In is relative, so it is turned into an absolute Expires_At using the local
            // clock when the response is read. For example, 3600 read at 10:00 gives 11:00. If
            // Expires_In is missing, the token is returned exactly as deserialized.
            if (
                Json != null &&
                Json.Expires_In is { } Remain
            )
            {
                //Calculate expiration
                var Offset = DateTimeOffset.Now;
                var OffsetExpires = Offset.AddSeconds(Remain);

                Json = Json with { Expires_At = OffsetExpires };
            }
            return Json;
        }
    }

    public record Application : DisplayRecord
    {
        /// <summary>
        /// The defaults are Shards.None and empty strings. An Application built without them can
        /// still be passed to WithApplication, and its empty RedirectUris leaves Redirect_Uri null.
        /// </summary>
        public Shard Shard { get; init; } = Shards.None;
        public string Name { get; init; } = "";
        public string Key { get; init; } = "";
        public string Secret { get; init; } = "";
        public System.Collections.Immutable.ImmutableArray<string> RedirectUris { get; init; } = System.Collections.Immutable.ImmutableArray<string>.Empty;
        /// <summary>
        /// The first redirect URI is shown only when one exists, because First would throw on an
        /// empty array.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base
                .GetDebuggerDisplayBuilder(Builder)
                .Data.Add(Name)
                .If(RedirectUris.Length > 0, Then => Then.Postfix.Add(RedirectUris.First()))
            ;
        }
    }
}
