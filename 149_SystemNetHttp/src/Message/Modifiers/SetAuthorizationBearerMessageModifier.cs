namespace System.Net.Http.Message.Modifiers;

/// <summary>
/// Modifier, setting the <c>authorization</c> of a message to <c>Bearer</c> with a token.
/// </summary>
/// <param name="Value">The well formated token to authenticate the message by.</param>
public record SetAuthorizationBearerMessageModifier(string Value, bool? Enabled = null) : SetAuthorizationValueMessageModifier(Value, Enabled)
{
    /// <inheritdoc/>
    protected override Task ModifyEnabledAsync(HttpRequestMessage Message, CancellationToken Token)
    {
        Message.AddAuthorizationBearer(Value);
        return base.ModifyEnabledAsync(Message, Token);
    }
}
