namespace System.Net.Http;

public static class HttpMessageHandlerExtensions
{
    /// <summary>
    /// A sender that sends messages through this handler (its cookies and settings), with a client
    /// that leaves the handler to its owner when it goes.
    /// </summary>
    public static IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> SendUsingHttpClient(this HttpMessageHandler This, HttpCompletionOption? CompletionOption = null)
        => new HttpClient(This, disposeHandler: false).SendUsingHttpClient(CompletionOption);
}
