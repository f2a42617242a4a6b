/*
 * Immutable records that System.Text.Json fills from payloads of calendar entries with their
 * attendees, clients and contacts. The single-item and paged response records reuse generic
 * wrappers and only override Data, renaming it to the key each payload uses, so shared wrapper
 * code reads one property whatever the entity.
 */
using System;
using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.RocketMatter
{
    public record CalendarEntryJson : LongJsonBase
    {
        public long? ParentEventId { get; init; }

        public long MatterId { get; init; }

        public string? Title { get; init; }

        public string? Notes { get; init; }

        public string? Location { get; init; }

        public DateTime StartDate { get; init; }

        public DateTime EndDate { get; init; }

        public long OwnerId { get; init; }

        public bool Bill { get; init; }

        public bool NonBillable { get; init; }

        /// <summary>
        /// Nullable, so an entry whose payload omits attendees stays null rather than becoming an
        /// empty list; readers must check before iterating.
        /// </summary>
        public ImmutableList<CalendarEntryAttendeeJson>? Attendees { get; init; }

        public long ActivityId { get; init; }

        public bool IsPrivate { get; init; }

        public bool IsFlagged { get; init; }

        public bool IsAllDayEvent { get; init; }

        public bool IsRecurringEvent { get; init; }

        public DateTime? ReminderDate { get; init; }

        public IdReferenceJson<long, UserJson>? EventUser { get; init; }

        /// <summary>
        /// Adds the title to the display the base record builds, so debugger views of an entry show
        /// it.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
            base.GetDebuggerDisplayBuilder(Builder).Data.Add(Title);
    }

    public record CalendarEntryAttendeeJson : DisplayRecord
    {
        /// <summary>
        /// Both ids are nullable, so an attendee may carry a user, a contact, both or neither.
        /// </summary>
        public long? UserId { get; init; }

        public long? ContactId { get; init; }
    }

    public record ClientItemResponseJson : ItemResponseJson<ClientJson>
    {
        /// <summary>
        /// System.Text.Json binds the payload's "Client" key to Data; without the attribute it
        /// would look for a "Data" key and leave this unset.
        /// </summary>
        [JsonPropertyName("Client")]
        public override ClientJson Data { get; init; }
    }

    public record ClientListResponseJson : PageResponseJson<ClientJson>
    {
        /// <summary>
        /// Nullable array: a page with no "Clients" key leaves Data null, which differs from an
        /// empty page.
        /// </summary>
        [JsonPropertyName("Clients")]
        public override ImmutableArray<ClientJson>? Data { get; init; }
    }

    public record ClientJson : LongJsonBase
    {
        public string? Name { get; init; }

        public string? Code { get; init; }

        public long? ContactId { get; init; }

        public long? CompanyId { get; init; }

        public long? PrimaryContactId { get; init; }

        /// <summary>
        /// Adds the client name to the base display, as calendar entries do with their title.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
            base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
    }

    public record ContactItemResponseJson : ItemResponseJson<ContactJson>
    {
        [JsonPropertyName("Contact")]
        public override ContactJson Data { get; init; }
    }

    public record ContactListResponseJson : PageResponseJson<ContactJson>
    {
        /// <summary>
        /// Binds the payload's "Contacts" key; as with clients, a missing key leaves Data null.
        /// </summary>
        [JsonPropertyName("Contacts")]
        public override ImmutableArray<ContactJson>? Data { get; init; }
    }
}
