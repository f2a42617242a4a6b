namespace System.Net.Http;


/// <summary>
/// Arguments.
/// </summary>
/// <typeparam name="TInput">Input.</typeparam>
/// <typeparam name="TOutput">Output.</typeparam>
public record DelegatingHttpMessageSenderArgs<TInput, TOutput> : DisplayRecord
{
	/// <summary>
	/// Child sender.
	/// </summary>
	public IHttpRequestMessageSender<TInput, TOutput> Child { get; init; }
}
