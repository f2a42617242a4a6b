namespace System.Net.Http;

/// <summary>
/// Sends a request and returns its result; senders wrap each other to form a chain (retry, rate
/// limit, transform…) around the one that does the sending.
/// </summary>
/// <typeparam name="TInput">What is sent, usually an <see cref="IHttpRequestMessageBuilder"/>.</typeparam>
/// <typeparam name="TOutput">What comes back, usually an <see cref="HttpResponseMessage"/>.</typeparam>
public interface IHttpRequestMessageSender<TInput, TOutput>
{
	Task<TOutput> SendAsync(TInput Message, CancellationToken Token = default);
}
