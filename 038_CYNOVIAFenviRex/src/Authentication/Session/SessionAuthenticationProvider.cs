/*
 * Creates an HttpClient whose handler shares the returned CookieContainer, so cookies set during a
 * session login persist across later requests. It also wraps a client in a sender that follows
 * redirects and retries when sending throws.
 */
using System.Net;
using System.Net.Http;

namespace CYNOVIA.FenviRex.Authentication.Session;


/// <summary>
/// Login using the default session based login.
/// </summary>
public static class SessionAuthenticationProvider
{
    public static void CreateHttpClient(out HttpClient HttpClient, out CookieContainer CookieContainer)
    {
        CookieContainer = new CookieContainer();
        var handler = new SocketsHttpHandler()
        {
            CookieContainer = CookieContainer
        };

        HttpClient = HttpClientFactory.Create(handler);
    }

    public static IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> CreateMessageSender(HttpClient HttpClient)
    {
        return HttpRequestMessageSenders.SendUsingHttpClient(HttpClient)
            .FollowRedirects()
            .RetryOnException();
    }
}
