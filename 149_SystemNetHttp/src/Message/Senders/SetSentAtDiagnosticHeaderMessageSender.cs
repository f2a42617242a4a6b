using System.Net.Http.Message.Modifiers;

namespace System.Net.Http.Message.Senders;

/// <summary>
/// Adds the Sent-At diagnostic header to every request passed through it.
/// </summary>
public class SetSentAtDiagnosticHeaderMessageSender<TOutput> : DelegatingHttpMessageSender<IHttpRequestMessageBuilder, TOutput>
{
	public SetSentAtDiagnosticHeaderMessageSender(SetSentAtDiagnosticHeaderMessageSenderArgs<TOutput> Args)
		: base(Args)
	{
	}

	public override Task<TOutput> SendAsync(IHttpRequestMessageBuilder Message, CancellationToken Token)
		=> base.SendAsync(Message.Add(new SetSentAtDiagnosticHeaderModifier()), Token);
}
