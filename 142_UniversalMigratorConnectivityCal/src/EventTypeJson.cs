/*
 * Immutable record for one event type read from JSON, with a long-typed identity inherited from
 * JsonBase<long>. Nullable members let an absent value be told apart from a zero or empty one,
 * while the plain bool flags stay false when the JSON omits them. Its debugger display adds the
 * Title to the base display.
 */
using System.Collections.Immutable;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Cal;

public record EventTypeJson : JsonBase<long>
{
    public string?               Title      { get; init; }
    public string?               Slug       { get; init; }
    public string?               Description { get; init; }
    public long?                 LengthInMinutes { get; init; }
    /// <summary>
    /// Wrapped in Nullable because ImmutableArray is a struct: null means no list was given,
    /// whereas an uninitialized inner array would throw when enumerated.
    /// </summary>
    public ImmutableArray<EventTypeJsonLocation>? Locations { get; init; }
    public ImmutableArray<BookingFieldJson>? BookingFields { get; init; }
    public bool                  DisableGuests { get; init; }
    public EventTypeJsonRecurrence? Recurrence { get; init; }
    public EventTypeJsonMetaData? MetaData   { get; init; }
    public decimal?              Price      { get; init; }
    public string?               Currency   { get; init; }
    public bool                  LockTimeZoneToggleOnBookingPage { get; init; }
    public bool                  ForwardParamsSuccessRedirect { get; init; }
    public string?               SuccessRedirectUrl { get; init; }
    public bool                  IsInstantEvent { get; init; }
    public long?                 ScheduleId { get; init; }
    public bool                  Hidden { get; init; }
    public bool                  BookingRequiresAuthentication { get; init; }
    public long?                 OwnerId  { get; init; }
    /// <summary>
    /// Users are kept as generic JsonRecord&lt;long&gt; entries rather than a dedicated type.
    /// </summary>
    public ImmutableArray<JsonRecord<long>>? Users { get; init; }
    public string?               BookingUrl { get; init; }
    public ImmutableArray<long>? LengthInMinutesOptions { get; init; }
    public long?                 SlotInterval { get; init; }
    public long?                 MinimumBookingNotice { get; init; }
    public long?                 AfterEventBuffer { get; init; }
    public long?                 SeatsPerTimeSlot { get; init; }
    public bool                  SeatsShowAvailabilityCount { get; init; }
    public EventTypeJsonBookingLimitsCount? BookingLimitsCount { get; init; }
    public EventTypeJsonBookerActiveBookingsLimit? BookerActiveBookingsLimit { get; init; }
    public bool                  OnlyShowFirstAvailableSlot { get; init; }

    /// <inheritdoc/>
    public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder )
    {
        // The base builder is filled first so its fields lead, then Title is appended; a null
        // Title is passed to Add unchanged.
        var BaseDisplay = base.GetDebuggerDisplayBuilder( Builder );
        return BaseDisplay.Data.Add( Title );
    }
}
