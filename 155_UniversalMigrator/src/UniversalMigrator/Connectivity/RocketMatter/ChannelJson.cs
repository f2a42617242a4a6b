/*
 * Holds one chat channel, optionally tied to a matter, as read from JSON, and prints it for logs
 * and the debugger. ToString wraps the PrintMembers text in the type name and braces. PrintMembers
 * lets the base record write first, so base members always come before the five channel fields.
 */
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.RocketMatter;

public record ChannelJson : JsonRecord<string>
{
    public long? MatterId { get; init; }

    public string? Name { get; init; }

    public DateTime? DateCreated { get; init; }

    public bool IsMatterChannel { get; init; }

    public bool IsPersonalChannel { get; init; }

    /// <summary>
    /// Extends the base debugger display with Name, so a channel shows its name next to the base
    /// data.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base
               .GetDebuggerDisplayBuilder(Builder)
               .Data.Add(Name);
    }

    public override string ToString()
    {
        StringBuilder stringBuilder = new();
        stringBuilder.Append(nameof(ChannelJson));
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
        // A comma is added only when the base wrote something, so the text never starts with a
        // separator.
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }
        builder.Append(nameof(MatterId));
        builder.Append(" = ");
        builder.Append(MatterId.ToString());
        builder.Append(", ");
        builder.Append(nameof(Name));
        builder.Append(" = ");
        builder.Append(Name);
        builder.Append(", ");
        builder.Append(nameof(DateCreated));
        builder.Append(" = ");
        builder.Append(DateCreated.ToString());
        builder.Append(", ");
        builder.Append(nameof(IsMatterChannel));
        builder.Append(" = ");
        builder.Append(IsMatterChannel.ToString());
        builder.Append(", ");
        builder.Append(nameof(IsPersonalChannel));
        builder.Append(" = ");
        builder.Append(IsPersonalChannel.ToString());
        return true;
    }
}
