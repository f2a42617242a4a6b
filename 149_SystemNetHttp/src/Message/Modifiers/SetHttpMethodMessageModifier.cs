namespace System.Net.Http.Message.Modifiers;

/// <summary>
/// Modifier, setting the <see cref="HttpRequestMessage.Method"/> of a message.
/// </summary>
public record SetHttpMethodMessageModifier(HttpMethod Method, bool? Enabled = null) : MessageModifier(Enabled)
{
    /// <inheritdoc/>
    protected override Task ModifyEnabledAsync(HttpRequestMessage Message, CancellationToken Token)
    {
        Message.Method = Method;
        return base.ModifyEnabledAsync(Message, Token);
    }

    /// <inheritdoc/>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Method);
}
