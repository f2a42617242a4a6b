/*
 * Adds two optional lists to the base calendar entry: internal attendee ids and e-mail
 * participants.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.ZolaSuite;
public record CalendarEntryJson : CalendarEntryBaseJson
{
    public ImmutableArray<long>? InternalAttendees { get; init; }
    public ImmutableArray<CalendarEntryParticipatingEmailJson>? Participants { get; init; }
}
