/*
 * Creates an HttpClient over a SocketsHttpHandler, new if none is given, after applying the
 * handler defaults, then sets the client's Timeout to TimeSpans.Long.
 */
namespace System.Net.Http;

public static class HttpClientFactory
{
    public static HttpClient Create(SocketsHttpHandler? Handler = null)
    {
        Handler ??= new SocketsHttpHandler();

        HttpClientHandlers.ApplyDefaults(Handler);

        var Target = new HttpClient(Handler);

        ApplyDefaults(Target);

        return Target;
    }

    public static void ApplyDefaults(HttpClient Target)
        => Target.Timeout = TimeSpans.Long;
}
