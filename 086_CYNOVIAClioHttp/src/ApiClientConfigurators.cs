/*
 * Builds HTTP sender pipelines from a client whose socket handler has cookie handling and
 * automatic redirects turned off. Default and Session both chain rate-limit handling, retries on
 * the status codes in Configuration.Api.RetryOnHttpStatusCodes, and retries on exceptions. Session
 * differs only in the arguments it passes to RespectRateLimits. FailFast keeps rate-limit handling
 * but adds no retry stage.
 */
using System.Net.Http;
using CYNOVIA.Clio.Http.Message;

namespace CYNOVIA.Clio.Http
{
    public static class ApiClientConfigurators
    {
        public static class ConfigureAuthenticatedSender
        {
            /// <summary>
            /// With UseCookies false the handler neither stores nor sends cookies automatically,
            /// and with AllowAutoRedirect false 3xx responses reach the caller unchanged.
            /// </summary>
            public static SocketsHttpHandler DefaultHttpClientHandler() => new()
            {
                UseCookies = false,
                AllowAutoRedirect = false,
            };

            public static HttpClient DefaultHttpClient() => HttpClientFactory.Create(DefaultHttpClientHandler());

            public static IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Default() =>
                HttpRequestMessageSenders
                    .SendUsingHttpClient(DefaultHttpClient())
                    .RespectRateLimits()
                    .RetryOnHttpStatusCodes(Configuration.Api.RetryOnHttpStatusCodes)
                    .RetryOnException();

            /// <summary>
            /// Passes null and 1000 to RespectRateLimits where Default passes nothing; the rest of
            /// the chain is the same as Default.
            /// </summary>
            public static IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Session() =>
                HttpRequestMessageSenders
                    .SendUsingHttpClient(DefaultHttpClient())
                    .RespectRateLimits(null, 1000)
                    .RetryOnHttpStatusCodes(Configuration.Api.RetryOnHttpStatusCodes)
                    .RetryOnException();

            /// <summary>
            /// No retry stages, so a failing status or exception is returned or thrown on the first
            /// attempt.
            /// </summary>
            public static IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> FailFast() =>
                HttpRequestMessageSenders
                    .SendUsingHttpClient(DefaultHttpClient())
                    .RespectRateLimits();
        }
    }
}
