/*
 * Holds one chat log entry read as JSON: a message or activity, its date, the sending user's id
 * and an optional category. ToString and PrintMembers work as in the channel record, with base
 * members printed before these five.
 */
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.RocketMatter;

public record ChatJson : JsonRecord<string>
{
    public bool IsActivity { get; init; }

    public DateTime? Date { get; init; }

    public string? Message { get; init; }

    public long? FromUserId { get; init; }

    public string? CustomCategory { get; init; }

    public override string ToString()
    {
        StringBuilder stringBuilder = new();
        stringBuilder.Append(nameof(ChatJson));
        stringBuilder.Append(" { ");
        if (PrintMembers(stringBuilder))
        {
            stringBuilder.Append(' ');
        }
        stringBuilder.Append('}');
        return stringBuilder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }
        builder.Append(nameof(IsActivity));
        builder.Append(" = ");
        builder.Append(IsActivity.ToString());
        builder.Append(", ");
        builder.Append(nameof(Date));
        builder.Append(" = ");
        // A null Date prints as nothing, since ToString on an empty nullable returns an empty
        // string. A null FromUserId does the same, and a null Message or CustomCategory likewise
        // appends nothing.
        builder.Append(Date.ToString());
        builder.Append(", ");
        builder.Append(nameof(Message));
        builder.Append(" = ");
        builder.Append(Message);
        builder.Append(", ");
        builder.Append(nameof(FromUserId));
        builder.Append(" = ");
        builder.Append(FromUserId.ToString());
        builder.Append(", ");
        builder.Append(nameof(CustomCategory));
        builder.Append(" = ");
        builder.Append(CustomCategory);
        return true;
    }
}
