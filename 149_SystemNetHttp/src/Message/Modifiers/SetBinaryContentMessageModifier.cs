namespace System.Net.Http.Message.Modifiers;

/// <summary>
/// Modifier, setting the <see cref="HttpRequestMessage.Content"/> of a message to a binary content.
/// </summary>
/// <param name="Content">The binary content to set the content to.</param>
public record SetBinaryContentMessageModifier(ArraySegment<byte> Content, bool? Enabled = null) : SetContentMessageModifier(Enabled)
{
    /// <inheritdoc/>
    protected override Task ModifyEnabledAsync(HttpRequestMessage Message, CancellationToken Token)
    {
        // ToArray copies just the segment's range, so later writes to the underlying array do not
        // change a body already built.
        Message.Content = new ByteArrayContent(Content.ToArray());

        return base.ModifyEnabledAsync(Message, Token);
    }
}
