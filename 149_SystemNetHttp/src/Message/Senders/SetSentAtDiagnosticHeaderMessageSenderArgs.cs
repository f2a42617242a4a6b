namespace System.Net.Http.Message.Senders;

/// <summary>
/// Adds no settings beyond the child sender.
/// </summary>
public record SetSentAtDiagnosticHeaderMessageSenderArgs<TOutput> : DelegatingHttpMessageSenderArgs<IHttpRequestMessageBuilder, TOutput>;
