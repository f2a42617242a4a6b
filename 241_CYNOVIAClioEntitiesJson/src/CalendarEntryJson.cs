/*
 * Represents a calendar entry as a record of init-only properties. It holds the entry's own text,
 * times and flags, plus typed id references to its matter, docket, owning calendar, parent entry,
 * event type and related lists. It also builds a debugger display on top of the base one.
 */
using System.Collections.Immutable;

namespace CYNOVIA.Clio.Entities.Json
{
    /// <summary>
    /// The entry is keyed by a string id, unlike the long ids of most types it references, so
    /// Parent_Calendar_Entry uses a string key as well.
    /// </summary>
    public
    record CalendarEntryJson : JsonBase<string, CalendarEntryJson>, IHasExternalPropertyValues
    {
        public string? Summary              { get; init; }
        public string? Description          { get; init; }
        public string? Location             { get; init; }
        public DateTimeOffset? Start_At     { get; init; }
        public DateTimeOffset? End_At       { get; init; }
        /// <summary>
        /// All_Day and Court_Rule are plain bools, so an absent value reads as false.
        /// </summary>
        public bool    All_Day              { get; init; }
        public string? Recurrence_Rule      { get; init; }
        public bool    Court_Rule           { get; init; }
        public CalendarPermission Permission { get; init; }
        public ConferenceMeetingJson? Conference_Meeting { get; init; }

        public IdReferenceJson<long, MatterJson>? Matter                         { get; init; }
        public IdReferenceJson<long, MatterDocketJson>? Matter_Docket            { get; init; }
        public IdReferenceJson<long, CalendarJson>? Calendar_Owner              { get; init; }
        /// <summary>
        /// Lists are nullable ImmutableArray, which keeps null apart from an empty list.
        /// </summary>
        public ImmutableArray<IdReferenceJson<long, CalendarJson>>? Calendars     { get; init; }
        public IdReferenceJson<string, CalendarEntryJson>? Parent_Calendar_Entry { get; init; }
        public IdReferenceJson<long, CalendarEntryEventTypeJson>? Calendar_Entry_Event_Type { get; init; }
        public ImmutableArray<CalendarAttendeeJson>? Attendees                   { get; init; }
        public ImmutableArray<IdReferenceJson<long, ReminderJson>>? Reminders    { get; init; }
        public ImmutableArray<IdReferenceJson<long, ActivityJson>>? Time_Entries { get; init; }
        public ImmutableArray<ExternalPropertyJson>? External_Properties         { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(Summary)
                .Prefix.Add(Start_At);
    }
}
