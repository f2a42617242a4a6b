/*
 * A calendar entry with a kind string, a date range, a subject, a location, a private flag and a
 * rich description member.
 */
#nullable enable
namespace UniversalMigrator.Storage;

public class CalendarEntryPacket : Packet, ISubject, IDescription, ILocation, IKind<string>, IDateRange
{
    public string Kind { get; set; } = string.Empty;
    public DateRangeMember Date { get; set; } = new();
    public string Subject { get; set; } = string.Empty;
    public TextMember Description { get; set; } = new();
    /// <summary>
    /// The interface sees the description as plain text: reads go through GetText, and writes
    /// replace the member's Text.
    /// </summary>
    string IDescription.Description { get => Description.GetText()!; set => Description.Text = value; }
    public string Location { get; set; } = string.Empty;
    public bool IsPrivate { get; set; }
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);
}
