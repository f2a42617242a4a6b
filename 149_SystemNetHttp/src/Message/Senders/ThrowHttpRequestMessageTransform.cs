namespace System.Net.Http.Message.Senders;

/// <summary>
/// A sender that always fails: the child of a wrapper that was given none.
/// </summary>
public class ThrowHttpRequestMessageTransform<TInput, TOutput> : HttpRequestMessageSender<TInput, TOutput>
{
	public override Task<TOutput> SendAsync(TInput Message, CancellationToken Token)
		=> throw new InvalidOperationException("No sender was given to send the request.");
}
