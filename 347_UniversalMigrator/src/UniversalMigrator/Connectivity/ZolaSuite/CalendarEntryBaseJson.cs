/*
 * Holds one calendar entry's fields as an immutable record read through System.Text.Json, with
 * both date bounds converted by DateTimeOffsetEpochJsonConverter. Code that works through
 * IHasId<long> sees AppointmentId as the entry's id, and debugger views show that id with the
 * subject.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.ZolaSuite;
/// <summary>Part of <c>GetUpcoming</c>, which is sadly the only way to retrieve a calendar entry's data</summary>
public record CalendarEntryBaseJson : JsonRecord, IHasId<long>
{
    public long AppointmentId { get; init; }
    public string Subject { get; init; }
    /// <summary>
    /// FromDate and ToDate share one converter, so both bounds are read the same way; changing only
    /// one would make them disagree.
    /// </summary>
    [JsonConverter(typeof(DateTimeOffsetEpochJsonConverter))]
    public DateTimeOffset FromDate { get; init; }
    [JsonConverter(typeof(DateTimeOffsetEpochJsonConverter))]
    public DateTimeOffset ToDate { get; init; }
    public long? MatterId { get; init; }
    public string? Description { get; init; }
    public string? Location { get; init; }
    public bool IsRecurrence { get; init; }
    public long? RecurrenceParentId { get; init; }
    public long OwnerId { get; init; }
    public long? CategoryId { get; init; }
    public bool IsAllDay { get; init; }
    public bool IsPrivate { get; init; }

    /// <summary>
    /// This is an explicit implementation, so AppointmentId acts as Id only when the record is used
    /// through IHasId&lt;long&gt;.
    /// </summary>
    long IHasId<long>.Id => AppointmentId;
    public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder )
                      => base.GetDebuggerDisplayBuilder(Builder)
                             .Id.Add(this.AppointmentId)
                             .Data.Add(this.Subject);
}
