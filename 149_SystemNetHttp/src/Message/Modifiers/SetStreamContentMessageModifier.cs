namespace System.Net.Http.Message.Modifiers;

/// <summary>
/// Modifier, setting the <see cref="HttpRequestMessage.Content"/> of a message to a <see cref="StreamContent"/>.
/// </summary>
/// <param name="Content"><inheritdoc cref="StreamContent.StreamContent(Stream)"/></param>
/// <remarks>
/// Each time <see cref="ModifyEnabledAsync(HttpRequestMessage, CancellationToken)"/> is invoked a new <see cref="Stream"/> is retrieved by <paramref name="Content"/>.
/// </remarks>
/// <inheritdoc/>
public record SetStreamContentMessageModifier(Func<Stream> Content, bool? Enabled = null) : SetContentMessageModifier(Enabled)
{
    /// <inheritdoc/>
    protected override Task ModifyEnabledAsync(HttpRequestMessage Message, CancellationToken Token)
    {
        // The delegate must return a new readable stream each time, because StreamContent takes
        // ownership and disposes it with the message.
        Message.Content = new StreamContent(Content());

        return base.ModifyEnabledAsync(Message, Token);
    }
}
