namespace System.Net.Http;

/// <summary>
/// One step of building a request: it changes the message given to it. A builder is immutable, so
/// one instance can prepare any number of messages.
/// </summary>
public interface IHttpRequestMessageBuilder
{
	Task ModifyAsync(HttpRequestMessage Message, CancellationToken Token);
}
