namespace System.Net.Http;

public static class HttpClientExtensions
{
    public static async Task<HttpResponseMessage> SendAsync(this HttpClient This, IHttpRequestMessageBuilder Builder, CancellationToken Token = default)
    {
        // The whole message is built before anything is sent.
        var X = await Builder.ToMessageAsync();

        return await This.SendAsync(X, Token);
    }
}
