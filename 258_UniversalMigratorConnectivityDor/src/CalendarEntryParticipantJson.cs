/*
 * Holds one participant of a calendar entry as read from JSON: an attendee id and type, a
 * DordelioId, and the id of the entry it belongs to. The record plugs into shared lookups through
 * IHasId and IHasCalendarEntryId. Its ToString and PrintMembers overrides list the base members
 * first and then these four fields.
 */
using System.Collections.Immutable;
using System.Text;

namespace UniversalMigrator.Connectivity.Dordelio;

public record CalendarEntryParticipantJson :
    JsonBase,
    IHasId<string>,
    IHasCalendarEntryId
{
    /// <summary>
    /// The default! initializer only silences nullable warnings, so the value stays null until
    /// deserialization or an initializer sets it.
    /// </summary>
    public string AttendeeId { get; init; } = default!;

    public string AttendeeType { get; init; } = default!;

    public string DordelioId { get; init; } = default!;

    public string CalendarEntryId { get; init; } = default!;

    /// <summary>
    /// The explicit IHasId implementation exposes AttendeeId as the identity, so lookups by Id
    /// match on the attendee, not on DordelioId.
    /// </summary>
    string IHasId<string>.Id => AttendeeId;

    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append(value: $"{nameof(CalendarEntryParticipantJson)}");
        builder.Append(value: $" {{");
        // This type's PrintMembers always returns true, so a space always comes before the closing
        // brace, giving text like "CalendarEntryParticipantJson { AttendeeId = a, ... }".
        if (PrintMembers(builder: builder))
        {
            builder.Append(value: ' ');
        }
        builder.Append(value: '}');
        return builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        // A comma goes between the base members and these fields only when the base reports that
        // it printed something.
        if (base.PrintMembers(builder: builder))
        {
            builder.Append(value: ", ");
        }
        builder.Append(value: $"{nameof(AttendeeId)} = ");
        builder.Append(value: $"{AttendeeId}");
        builder.Append(value: $", {nameof(AttendeeType)} = ");
        builder.Append(value: $"{AttendeeType}");
        builder.Append(value: $", {nameof(DordelioId)} = ");
        builder.Append(value: $"{DordelioId}");
        builder.Append(value: $", {nameof(CalendarEntryId)} = ");
        builder.Append(value: $"{CalendarEntryId}");
        return true;
    }
}
