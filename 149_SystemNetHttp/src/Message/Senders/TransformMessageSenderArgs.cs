namespace System.Net.Http.Message.Senders;

public record TransformMessageSenderArgs<TFirst, TSecond, TThird> : DelegatingHttpMessageSenderArgs<TFirst, TSecond>
{
	/// <summary>
	/// Required; the sender's constructor throws when this is null.
	/// </summary>
	public TransformMessageSenderAsync<TFirst, TSecond, TThird>? TransformAsync { get; init; }
}
