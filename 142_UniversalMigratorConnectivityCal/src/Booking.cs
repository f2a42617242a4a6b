/*
 * Describes how bookings are fetched from the v2 API and the shape each booking deserializes into.
 * Two endpoint classes build a URL for either the caller's own bookings or an organization's
 * bookings, and each supplies its own API version constant. Both hand results to the cursor-based
 * base class as BookingJson items keyed by long ids. BookingJson and BookingJsonAttendee are
 * immutable records whose nullable members let absent response fields stay null. Their debugger
 * display overrides extend the base display with a few identifying values.
 */
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Cal;

public class ListMyBookingEndpoint : CursorResponseEndpoint<long, BookingJson>
{
    /// <summary>
    /// Args are passed to the URL builder together with the fixed path, so any request arguments
    /// end up on this endpoint's address.
    /// </summary>
    protected override string GetUrl(Dictionary<string, string>? Args)
        => ApiClient.Shard.Api.AbsoluteUri("/v2/bookings", Args);
    
    protected override string GetApiVersion() => EndpointVersions.MyBooking;
}

public class ListOrgBookingEndpoint : CursorResponseEndpoint<long, BookingJson>, IOrgEndpoint
{
    /// <summary>
    /// Must be set at initialization and is interpolated into the path, so the id given here
    /// decides which organization's bookings are requested.
    /// </summary>
    public required long OrgId { get; init; }
    
    protected override string GetUrl(Dictionary<string, string>? Args)
        => ApiClient.Shard.Api.AbsoluteUri($"/v2/organizations/{OrgId}/bookings", Args);
    
    protected override string GetApiVersion() => EndpointVersions.OrgBooking;
}

/// <summary>
/// Silences the IDE1706 naming rule for this record, because its member names follow the API
/// response rather than the analyzer's word list.
/// </summary>
[SuppressMessage("Minor Issue (Member Name Capitalization)", "IDE1706:Benennung des Elements enthält unzulässige(s) Wort(e)", Justification = "API Response contains invalid words")]
public record BookingJsonAttendee : JsonRecord
{
    public string? Name { get; init; }
    
    public string? Email { get; init; }
    
    public string? DisplayEmail { get; init; }
    
    public string? TimeZone { get; init; }
    
    /// <summary>
    /// Non-nullable, so an attendee whose data lacks this flag reads as present (false) rather than
    /// unknown.
    /// </summary>
    public bool Absent { get; init; }
    
    public string? Language { get; init; }
    
    public string? PhoneNumber { get; init; }
    
    /// <summary>
    /// Extends the base display with Email as the main data, Name after it, and the Absent flag as
    /// a status expression.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(Email)
        .Postfix.Add(Name)
        .Status.AddExpression(Absent);
}

[SuppressMessage("Minor Issue (Member Name Capitalization)", "IDE1706:Benennung des Elements enthält unzulässige(s) Wort(e)", Justification = "API Response contains invalid words")]
public record BookingJson : JsonBase<long>
{
    public string? Uid { get; init; }
    
    public string? Title { get; init; }
    
    public string? Description { get; init; }
    
    /// <summary>
    /// The nullable wrapper lets a missing hosts field stay null, which is distinct from an empty
    /// array.
    /// </summary>
    public ImmutableArray<IdReferenceJson<long, UserJson>>? Hosts { get; init; }
    
    public BookingJsonStatus Status { get; init; }
    
    public DateTimeOffset? Start { get; init; }
    
    public DateTimeOffset? End { get; init; }
    
    /// <summary>
    /// Duration and EventTypeId are non-nullable, so a booking without them carries 0 instead of
    /// null.
    /// </summary>
    public long Duration { get; init; }
    
    public long EventTypeId { get; init; }
    
    public IdReferenceJson<long, EventTypeJson>? EventType { get; init; }
    
    public string? Location { get; init; }
    
    public bool AbsentHost { get; init; }
    
    public DateTimeOffset? CreatedAt { get; init; }
    
    public DateTimeOffset? UpdatedAt { get; init; }
    
    public ImmutableArray<BookingJsonAttendee>? Attendees { get; init; }
    
    public ImmutableDictionary<string, object>? BookingFieldsResponses { get; init; }
    
    public string? CancellationReason { get; init; }
    
    public string? CancelledByEmail { get; init; }
    
    public string? ReschedulingReason { get; init; }
    
    public string? RescheduledByEmail { get; init; }
    
    public string? RescheduledFromUid { get; init; }
    
    public string? RescheduledToUid { get; init; }
    
    public string? MeetingUrl { get; init; }
    
    public long? Rating { get; init; }
    
    public string? IcsUid { get; init; }
    
    public ImmutableArray<string>? Guests { get; init; }
    
    /// <summary>
    /// Only Title is added to the base display, which keeps booking entries short in the debugger.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(Title);
}
