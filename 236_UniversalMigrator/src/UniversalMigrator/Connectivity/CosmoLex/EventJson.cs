/*
 * Models one calendar event as a record deriving from JsonBase<long>, with init-only properties so
 * an instance cannot change once built.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.CosmoLex;

public record EventJson : JsonBase<long>
{
    /// <summary>
    /// Start and end are both nullable, so an event may lack either, and no order between them is
    /// enforced here.
    /// </summary>
    public DateTime? StartDateTimeUtc { get; init; }
    public DateTime? EndDateTimeUtc { get; init; }
    public string? Name { get; init; }
    public long CalendarId { get; init; }
    public long OwnerId { get; init; }
    public string? Location { get; init; }
    public string? Description { get; init; }
    public bool PrivateEvent { get; init; }
    public bool OtherUserPrivateEvent { get; init; }
    public string? EventLocation { get; init; }
    public bool AllDay { get; init; }
    public string? Color { get; init; }
    /// <summary>
    /// Null here means the list was absent, while an empty array means no attendees. Record
    /// equality compares these arrays by reference, not by content.
    /// </summary>
    public ImmutableArray<EventAttendeeJson>? Attendees { get; init; }
    public ImmutableArray<EventReminderJson>? Reminders { get; init; }
    public string? ExternalEventId { get; init; }
    public string? ExternalCalendarId { get; init; }
    /// <summary>
    /// Object-typed properties keep whatever value the deserializer gives them, since no shape is
    /// fixed here.
    /// </summary>
    public object? ExternalEventData1 { get; init; }
    public bool ExternalEvent { get; init; }
    public object? ReccurrenceEventId { get; init; }
    public long CreatedBy { get; init; }
    public string? iCalUId { get; init; }
    public bool ExternallyCreated { get; init; }
    public object? ExternalStateHash { get; init; }
    public string? CreatedByUserName { get; init; }
    public bool IsRecurring { get; init; }
    public object? RecurringPattern { get; init; }
    public object? Rrule { get; init; }
    public object? ParentId { get; init; }
    /// <summary>
    /// Not nullable, so an unset value stays default(DateTime).
    /// </summary>
    public DateTime LastUpdatedDate { get; init; }
    public object? Notification { get; init; }
    public object? CustomNotificationMessage { get; init; }
    public string? ComposedId { get; init; }
    public bool ClientPortalShareable { get; init; }
    public long? effectiveBillingStatus { get; init; }
    public string? MatterId { get; init; }
}
