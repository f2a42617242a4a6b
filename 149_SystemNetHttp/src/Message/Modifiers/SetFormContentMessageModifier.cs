using System.Collections.Immutable;
using System.Text.Json;

namespace System.Net.Http.Message.Modifiers;

/// <summary>
/// Modifier, setting the <see cref="HttpRequestMessage.Content"/> of a message to <see cref="FormUrlEncodedContent"/>.
/// </summary>
public record SetFormContentMessageModifier : SetContentMessageModifier
{
    /// <summary>
    /// The recource-content pairs.
    /// </summary>
    public ImmutableList<KeyValuePair<string, string>> Content { get; init; }

    /// <summary>
    /// Initializes a new <see cref="SetFormContentMessageModifier"/>.
    /// </summary>
    /// <param name="Content">The recource-content pairs.</param>
    public SetFormContentMessageModifier(IEnumerable<KeyValuePair<string, string>> Content, bool? Enabled = null) : base(Enabled)
    {
        // The pairs are snapshotted here, so later changes to the caller's sequence do not affect
        // sent forms.
        this.Content = Content.ToImmutableList();
    }

    /// <inheritdoc/>
    protected override Task ModifyEnabledAsync(HttpRequestMessage Message, CancellationToken Token)
    {
        // The projection yields each original pair unchanged, so the form carries the same pairs
        // in the same order as Content.
        var content = Content
            .Select(x => new { x, Pair = KeyValuePair.Create(x.Key, x.Value) })
            .Select(x => x.x);

        // A new content is built on each call, so one modifier can prepare several messages;
        // duplicate keys are all kept.
        Message.Content = new FormUrlEncodedContent(content.ToLinkedList());

        return base.ModifyEnabledAsync(Message, Token);
    }
}
