using System.Collections.Immutable;
using System.Text.Json;

namespace System.Net.Http.Message.Modifiers;

/// <summary>
/// Modifier, setting the <see cref="HttpRequestMessage.Content"/> of a message to <see cref="MultipartFormDataContent"/>.
/// </summary>
/// <param name="Content">The recource-content pairs.</param>
public record SetMultiPartFormContentMessageModifier(Func<MultipartFormDataContent> Content, bool? Enabled = null) : SetContentMessageModifier(Enabled)
{
    /// <summary>
    /// Initializes a new <see cref="SetMultiPartFormContentMessageModifier"/>, using a <see langword="delegate"/>.
    /// </summary>
    /// <param name="Content">The recource-content pairs.</param>
    public SetMultiPartFormContentMessageModifier(IEnumerable<KeyValuePair<string, string>> Content, bool? Enabled = null) : this(CreateContent(Content), Enabled) { }

    /// <summary>
    /// Initializes a new <see cref="SetMultiPartFormContentMessageModifier"/>, using a <see langword="delegate"/> containing an existing <see cref="MultipartFormDataContent"/> for further configuration.
    /// </summary>
    /// <param name="Content">The delegate to be invoked when a request message is ready for modifying its content.</param>
    public SetMultiPartFormContentMessageModifier(Action<MultipartFormDataContent> Content, bool? Enabled = null) : this(CreateContent(Content), Enabled) { }

    private static Func<MultipartFormDataContent> CreateContent(IEnumerable<KeyValuePair<string, string>> content)
    {
        // The pairs are copied once, so the delegate always sends the values given at
        // construction.
        var values = content.ToImmutableArray();

        // Returning a factory gives each message its own MultipartFormDataContent, since a content
        // is disposed with the message that owns it.
        return () =>
        {
            var output = new MultipartFormDataContent();

            foreach (var value in values)
                output.Add(new StringContent(value.Value), value.Key);

            return output;
        };
    }
    private static Func<MultipartFormDataContent> CreateContent(Action<MultipartFormDataContent> content)
    {
        // The caller's action runs on each invocation against a fresh instance, so it must be able
        // to run repeatedly.
        return () =>
        {
            var output = new MultipartFormDataContent();

            content(output);

            return output;
        };
    }

    /// <inheritdoc/>
    protected override Task ModifyEnabledAsync(HttpRequestMessage Message, CancellationToken Token)
    {
        // The factory is invoked on every call, so no content instance is shared between messages.
        Message.Content = Content();

        return base.ModifyEnabledAsync(Message, Token);
    }
}
