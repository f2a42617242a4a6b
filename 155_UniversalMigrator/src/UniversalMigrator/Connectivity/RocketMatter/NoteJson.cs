/*
 * Holds one note as read from the API, with its activity and user ids. Its debugger display
 * appends the title to the base display. ToString and PrintMembers are written out in the
 * compiler's record style, so the text has the form "NoteJson { base members, DateAndTime = ...,
 * UserId = ... }".
 */
using System;
using System.Linq;
using System.Text;

namespace UniversalMigrator.Connectivity.RocketMatter;

public record NoteJson : LongJsonBase
{
    public DateTime? DateAndTime { get; init; }

    public string? Title { get; init; }
    public string? Contents { get; init; }
    public long ActivityId { get; init; }
    public long UserId { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Title);

    public override string ToString()
    {
        StringBuilder stringBuilder = new();
        stringBuilder.Append("NoteJson")
            .Append(" { ");
        // PrintMembers here always returns true, so a space always comes before the closing brace.
        if (PrintMembers(stringBuilder))
        {
            stringBuilder.Append(value: ' ');
        }
        stringBuilder.Append(value: '}');
        return stringBuilder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        // The separator is added only when the base printed something, so there is no leading
        // comma otherwise.
        if (base.PrintMembers(builder))
            builder.Append(", ");

        builder.Append("DateAndTime = ");
        // A null DateAndTime prints as nothing after "DateAndTime = ".
        builder.Append(DateAndTime.ToString());
        builder.Append(", ");
        builder.Append("Title = ");
        builder.Append(Title);
        builder.Append(", ");
        builder.Append("Contents = ");
        builder.Append(Contents);
        builder.Append(", ");
        builder.Append("ActivityId = ");
        builder.Append(ActivityId.ToString());
        builder.Append(", ");
        builder.Append("UserId = ");
        builder.Append(UserId.ToString());
        return true;
    }
}
