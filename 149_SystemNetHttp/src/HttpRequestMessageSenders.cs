using System.Net.Http.Message.Senders;


namespace System.Net.Http;


/// <summary>
/// Methods to get senders.
/// </summary>
public static class HttpRequestMessageSenders
{
	/// <summary>
	/// Use <see cref="HttpClient"/> to send messages.
	/// </summary>
	/// <param name="Client">Client</param>
	/// <param name="CompletionOption">Completion option.</param>
	/// <exception cref="ArgumentNullException">
	/// <paramref name="Client"/> was <see langword="null"/> and could not create one.
	/// </exception>
	public static IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> SendUsingHttpClient(
		HttpClient? Client = null,
		HttpCompletionOption? CompletionOption = null
	)
	{
		// Client and CompletionOption may be null. Handling of a null client is left to the
		// sender.
		var o = new HttpClientMessageSender(Client, CompletionOption);
		return o;
	}

	/// <summary>
	/// Use <see cref="HttpClient"/> to send messages.
	/// </summary>
	/// <param name="ConfigureHandler">Callback to configure the <see cref="SocketsHttpHandler"/>.</param>
	/// <param name="CompletionOption">Completion option.</param>
	/// <exception cref="ArgumentNullException">
	/// <paramref name="ConfigureHandler"/> was <see langword="null"/>.
	/// </exception>
	public static IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> SendUsingHttpClient(
		Action<SocketsHttpHandler> ConfigureHandler,
		HttpCompletionOption? CompletionOption = null
	)
	{
		// A new handler per call, so settings made in ConfigureHandler affect only this sender.
		var Handler = new SocketsHttpHandler();
		// A null ConfigureHandler throws NullReferenceException here, not ArgumentNullException.
		ConfigureHandler(Handler);
		return SendUsingHttpClient(Handler, CompletionOption);
	}

	/// <summary>
	/// Use <see cref="HttpClient"/> to send messages.
	/// </summary>
	/// <param name="Handler">Handler to set onto the client.</param>
	/// <param name="CompletionOption">Completion option.</param>
	/// <exception cref="ArgumentNullException"><paramref name="Handler"/> was <see langword="null"/>.
	/// </exception>
	public static IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> SendUsingHttpClient(
		SocketsHttpHandler Handler,
		HttpCompletionOption? CompletionOption = null
	)
	{
		// The factory builds a new client around the handler on every call.
		var Client = HttpClientFactory.Create(Handler);
		return SendUsingHttpClient(Client, CompletionOption);
	}


	/// <summary>
	/// Throws an exception, generally for testing.
	/// </summary>
	public static ThrowHttpRequestMessageTransform<TInput, TOutput> Throw<TInput, TOutput>() => new();
}
