namespace System.Net.Http.Message.Modifiers;

/// <summary>
/// Base of the request building steps. An enabled step (Enabled null or true) runs
/// <see cref="ModifyEnabledAsync"/>, a disabled one <see cref="ModifyDisabledAsync"/>; both do
/// nothing here.
/// </summary>
public abstract record MessageModifier : DisplayRecord, IHttpRequestMessageBuilder
{
	protected MessageModifier(bool? Enabled = null)
	{
		this.Enabled = Enabled;
	}

	public bool? Enabled { get; init; }

	public Task ModifyAsync(HttpRequestMessage Message, CancellationToken Token)
		=> Enabled ?? true
			? ModifyEnabledAsync(Message, Token)
			: ModifyDisabledAsync(Message, Token);

	protected virtual Task ModifyEnabledAsync(HttpRequestMessage Message, CancellationToken Token) => Task.CompletedTask;

	protected virtual Task ModifyDisabledAsync(HttpRequestMessage Message, CancellationToken Token) => Task.CompletedTask;
}
