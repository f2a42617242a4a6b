namespace System.Net.Http.Message.Modifiers;

/// <summary>
/// Modifier, setting the <see cref="HttpRequestMessage.Content"/> of a message to <see langword="null"/>.
/// </summary>
public record SetNoContentMessageModifier(bool? Enabled = null) : SetContentMessageModifier(Enabled)
{
    /// <inheritdoc/>
    protected override Task ModifyEnabledAsync(HttpRequestMessage Message, CancellationToken Token)
    {
        // This removes any body set by an earlier modifier on the same message.
        Message.Content = null;

        return base.ModifyEnabledAsync(Message, Token);
    }
}
