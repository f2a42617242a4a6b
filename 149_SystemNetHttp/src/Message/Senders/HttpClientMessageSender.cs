namespace System.Net.Http.Message.Senders;

/// <summary>
/// The end of a sender chain: builds the message and sends it with an <see cref="HttpClient"/>.
/// </summary>
public class HttpClientMessageSender : HttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage>
{
	public HttpClient Client { get; }

	public HttpCompletionOption CompletionOption { get; }

	/// <summary>
	/// A null client gets one from <see cref="HttpClientFactory.Create"/>; a null option reads the
	/// whole response before returning.
	/// </summary>
	public HttpClientMessageSender(HttpClient? Client = null, HttpCompletionOption? CompletionOption = null)
	{
		this.Client = Client ?? HttpClientFactory.Create();
		this.CompletionOption = CompletionOption ?? HttpCompletionOption.ResponseContentRead;
	}

	public override async Task<HttpResponseMessage> SendAsync(IHttpRequestMessageBuilder Message, CancellationToken Token)
	{
		// A new message per call, so a retry sends a fresh copy built from the same builder.
		var Request = await Message.ToMessageAsync(Token).DefaultAwait();
		return await Client.SendAsync(Request, CompletionOption, Token).DefaultAwait();
	}
}
