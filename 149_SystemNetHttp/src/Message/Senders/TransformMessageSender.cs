namespace System.Net.Http.Message.Senders;

/// <summary>
/// Hands each request with the child sender to the transform, which decides how to send it and
/// what to return.
/// </summary>
public class TransformMessageSender<TFirst, TSecond, TThird> : HttpRequestMessageSender<TFirst, TThird>
{
	public IHttpRequestMessageSender<TFirst, TSecond> Child { get; }

	protected TransformMessageSenderAsync<TFirst, TSecond, TThird> TransformAsync { get; }

	public TransformMessageSender(TransformMessageSenderArgs<TFirst, TSecond, TThird> Args)
	{
		Child = Args.GetChild();
		TransformAsync = Args.TransformAsync ?? throw new ArgumentException("A transform must be specified");
	}

	public override async Task<TThird> SendAsync(TFirst Message, CancellationToken Token)
		=> await TransformAsync(Message, Child, Token).DefaultAwait();
}
