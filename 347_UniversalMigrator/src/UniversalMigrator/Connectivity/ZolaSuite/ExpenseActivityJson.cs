/*
 * Holds one expense entry read from JSON, tied to a matter and a user, and optionally to an
 * invoice through a nullable id.
 */
using System;
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.ZolaSuite;

public record ExpenseActivityJson : JsonRecord<long>
{
    /// <summary>
    /// The debugger display shows whatever the base record shows, followed by Description.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Description);

    public long MatterId { get; init; }
    public long UserId { get; init; }
    public Nullable<long> InvoiceId { get; init; }
    public string InvoiceStatus { get; init; }
    public string CostType { get; init; }

    /// <summary>
    /// Date is parsed by the named converter instead of the default DateTimeOffset handling.
    /// </summary>
    [JsonConverter(converterType: typeof(DateTimeOffsetEpochJsonConverter))]
    public DateTimeOffset Date { get; init; }

    public string Description { get; init; }
    public decimal Amount { get; init; }
    public string Billed { get; init; }
    public string Billable { get; init; }
}
