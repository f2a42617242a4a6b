/*
 * Holds one invoice payment as init-only values, and builds its debugger display by adding the
 * notes as data and the amount as a postfix after the base record's display.
 */
using System;
using System.Web;

namespace UniversalMigrator.Connectivity.Harvest;

public record InvoicePaymentJson: JsonBase
{
    public decimal Amount { get; init; }
    public DateTimeOffset Paid_At { get; init; }
    public string? Recorded_By { get; init; }
    public string? Recorded_By_Email { get; init; }
    public string? Notes { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base
            .GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Notes)
            .Postfix.Add(Amount);
    }
}
