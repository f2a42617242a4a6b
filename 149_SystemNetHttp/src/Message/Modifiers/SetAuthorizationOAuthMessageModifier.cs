namespace System.Net.Http.Message.Modifiers;

/// <summary>
/// Modifier, setting the <c>authorization</c> of a message to <c>OAuth</c> with a token.
/// </summary>
/// <param name="Value">The well formated token to authenticate the message by.</param>
public record SetAuthorizationOAuthMessageModifier(string Value, bool? Enabled = null) : SetAuthorizationValueMessageModifier(Value, Enabled)
{
    /// <inheritdoc/>
    protected override Task ModifyEnabledAsync(HttpRequestMessage Message, CancellationToken Token)
    {
        Message.AddAuthorizationOauth(Value);

        // The base call runs after the header is set, so any base behavior sees the new
        // authorization.
        return base.ModifyEnabledAsync(Message, Token);
    }
}
