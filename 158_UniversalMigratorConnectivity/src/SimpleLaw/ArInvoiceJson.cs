/*
 * Holds a receivable invoice keyed by a string id, with its matter, client, issue and due dates
 * and decimal totals.
 */
using System;

namespace UniversalMigrator.Connectivity.SimpleLaw;

public record ArInvoiceJson : JsonBase<string>
{
    public string? MatterId { get; init; }
    public string? ClientId { get; init; }
    public DateTimeOffset? IssuedAt { get; init; }
    public DateTimeOffset? DueAt { get; init; }
    public string? Remarks { get; init; }
    /// <summary>
    /// Decimal totals are non-nullable, so any unset one reads as zero.
    /// </summary>
    public decimal Amount { get; init; }
    public decimal PreviousBalance { get; init; }
    public decimal PaymentReceived { get; init; }
    public decimal TotalDue { get; init; }
    public decimal GrossAmount { get; init; }
    public decimal DiscountAmount { get; init; }
    public string? ReferenceCode { get; init; }

    /// <summary>
    /// Adds Amount through AddExpression, not Add as the other records here use.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.AddExpression(Amount);
}
