namespace System.Net.Http.Message.Modifiers;

/// <summary>
/// Modifier, setting the <see cref="HttpRequestMessage.Content"/> of a message to a <see langword="string" />.
/// </summary>
/// <param name="Content">The text content to set the content to.</param>
/// <inheritdoc/>
public record SetStringContentMessageModifier(string Content, bool? Enabled = null) : SetContentMessageModifier(Enabled)
{
    /// <inheritdoc/>
    protected override Task ModifyEnabledAsync(HttpRequestMessage Message, CancellationToken Token)
    {
        // A null Content yields an empty body rather than failing in StringContent.
        Message.Content = new StringContent(Content ?? "");

        return base.ModifyEnabledAsync(Message, Token);
    }
}
