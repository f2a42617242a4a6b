/*
 * Holds one flat-fee entry parsed from JSON, with FlatFeeEntryId serving as its identifier.
 */
using System;
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.ZolaSuite;

public record FeeActivityJson : JsonRecord, IHasId<Int64>
{
    /// <summary>
    /// The debugger display shows FlatFeeEntryId as id, ServiceName as type and Description as
    /// data.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
        .Id.Add(this.FlatFeeEntryId)
        .Type.Add(this.ServiceName)
        .Data.Add(this.Description);

    public Int64 FlatFeeEntryId { get; init; }
    public Int64 MatterId { get; init; }
    public Int64 ServiceId { get; init; }
    public String ServiceName { get; init; }
    public Decimal Quantity { get; init; }
    public Decimal Rate { get; init; }
    public Decimal Total { get; init; }
    public String InvoiceStatus { get; init; }
    public Int64 UserId { get; init; }

    /// <summary>
    /// CreatedOn is parsed by the named converter instead of the default DateTimeOffset format.
    /// </summary>
    [JsonConverter(converterType: typeof(DateTimeOffsetEpochJsonConverter))]
    public DateTimeOffset CreatedOn { get; init; }

    public String Description { get; init; }

    /// <summary>
    /// This explicit implementation makes Id reachable only through an IHasId&lt;Int64&gt;
    /// reference, and it always equals FlatFeeEntryId.
    /// </summary>
    Int64 IHasId<Int64>.Id => this.FlatFeeEntryId;
}
