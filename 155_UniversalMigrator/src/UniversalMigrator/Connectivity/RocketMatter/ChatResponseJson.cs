/*
 * Wraps the chat log response, mapping the JSON "ChatLog" array onto the base Data member.
 */
using System.Collections.Immutable;
using System.Text;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.RocketMatter;

internal record ChatResponseJson : ResponseJson<ImmutableArray<ChatJson>?>
{
    /// <summary>
    /// Nullable, so a response without ChatLog leaves Data null rather than an empty array.
    /// </summary>
    [JsonPropertyName("ChatLog")]
    public override ImmutableArray<ChatJson>? Data { get; init; }

    public override string ToString()
    {
        StringBuilder stringBuilder = new();
        stringBuilder.Append(nameof(ChatResponseJson));
        stringBuilder.Append(" { ");
        if (PrintMembers(stringBuilder))
        {
            stringBuilder.Append(' ');
        }
        stringBuilder.Append('}');
        return stringBuilder.ToString();
    }

    /// <summary>
    /// Adds no fields of its own, so the printed text holds only base members.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        return base.PrintMembers(builder);
    }
}
