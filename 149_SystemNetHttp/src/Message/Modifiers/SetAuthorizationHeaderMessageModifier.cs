namespace System.Net.Http.Message.Modifiers;

/// <summary>
/// Modifier, setting the <c>authorization</c> of a message to the value as it is given (scheme included).
/// </summary>
/// <param name="Value">The whole header value; a blank one adds no header.</param>
public record SetAuthorizationHeaderMessageModifier(string Value, bool? Enabled = null) : SetAuthorizationValueMessageModifier(Value, Enabled)
{
    /// <inheritdoc/>
    protected override Task ModifyEnabledAsync(HttpRequestMessage Message, CancellationToken Token)
    {
        Message.AddAuthorizationHeader(Value);
        return base.ModifyEnabledAsync(Message, Token);
    }
}
