/*
 * Connects HttpClient to request builders: one method wraps the client as a request sender, and
 * the other awaits the builder's message and sends it with the client.
 */
namespace System.Net.Http;

public static class HttpClientExtensions
{
    /// <summary>
    /// A sender that sends messages with this client, as <see cref="HttpRequestMessageSenders.SendUsingHttpClient(HttpClient?, HttpCompletionOption?)"/>.
    /// </summary>
    public static IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> SendUsingHttpClient(this HttpClient This, HttpCompletionOption? CompletionOption = null)
        => HttpRequestMessageSenders.SendUsingHttpClient(This, CompletionOption);

    public static async Task<HttpResponseMessage> SendAsync(this HttpClient This, IHttpRequestMessageBuilder Builder, CancellationToken Token = default)
    {
        // The token is passed only to the send, not to building the message.
        var X = await Builder.ToMessageAsync();

        return await This.SendAsync(X, Token);
    }
}
