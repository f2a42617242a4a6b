/*
 * Holds one time activity read from JSON, with both dates parsed by a custom converter and TimeId
 * serving as the record's identifier.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;
namespace UniversalMigrator.Connectivity.ZolaSuite;

public record TimeActivityJson : JsonRecord, IHasId<long>
{
    public long TimeId { get; init; }
    public long TimeUserId { get; init; }
    public long TimeMatterId { get; init; }
    public long TimeType { get; init; }
    /// <summary>
    /// The attribute replaces System.Text.Json's default DateTimeOffset handling for this property
    /// only; TimeEntryDate carries the same attribute.
    /// </summary>
    [JsonConverter(typeof(DateTimeOffsetEpochJsonConverter))]
    public DateTimeOffset TimeStartDate { get; init; }
    public double TimeDuration { get; init; }
    [JsonConverter(typeof(DateTimeOffsetEpochJsonConverter))]
    public DateTimeOffset TimeEntryDate { get; init; }
    public long TimeWorkTypeId { get; init; }
    public decimal TimeRate { get; init; }
    public double TimeActualDuration { get; init; }
    public string? TimeDescription { get; init; }
    public decimal TimeTotal { get; init; }
    public long TimePaidStatusId { get; init; }
    public string? TimeWotyDescription { get; init; }
    public InvoicedStatus TimeInvoicedStatusId { get; init; }
    public bool TimeIsNoCharge { get; init; }
    public bool TimeIsNcds { get; init; }

    /// <summary>
    /// Explicit implementation, so Id is reachable only through an IHasId&lt;long&gt; reference and
    /// always equals TimeId.
    /// </summary>
    long IHasId<long>.Id => TimeId;
    /// <summary>
    /// Adds TimeId, TimeDescription and TimeTotal to the base debugger text.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Id.Add(TimeId).Data.Add(TimeDescription).Postfix.Add(TimeTotal);
}
