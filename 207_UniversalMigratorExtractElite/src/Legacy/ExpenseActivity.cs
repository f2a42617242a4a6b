/*
 * Turns expense activity rows into immutable records that carry the incurred and the billed
 * figures side by side. ListAsync passes a fifteen-column list and the static Parser to
 * LegacyParser.ListAsync, which yields one record per row. Parser reads every column by position,
 * so each ordinal from 0 to 14 relies on the order of names in Schema.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Elite.Legacy;

internal record ExpenseActivity
: LegacyRecord<long>
{
    public required ExpenseActivityType Type { get; init; }
    public required string ExpenseActivityTemplateId { get; init; }
    public required string MatterId { get; init; }
    public required string UserId { get; init; }
    public required string StatusId { get; init; }
    /// <summary>
    /// Nullable because Parser stores a parsed value of 0 as null rather than as an invoice number.
    /// </summary>
    public required long? InvoiceId { get; init; }
    /// <summary>
    /// The Incurred_ and Billed_ groups each hold a date, quantity, rate and total, filled from
    /// ordinals 7 to 10 and 11 to 14.
    /// </summary>
    public required DateTime Incurred_Date { get; init; }
    public required decimal Incurred_Quantity { get; init; }
    public required decimal Incurred_Rate { get; init; }
    public required decimal Incurred_Total { get; init; }
    public required DateTime Billed_Date { get; init; }
    public required decimal Billed_Quantity { get; init; }
    public required decimal Billed_Rate { get; init; }
    public required decimal Billed_Total { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return
            base.GetDebuggerDisplayBuilder(Builder);
    }

    /// <summary>
    /// For InvoiceId, the parsed long is kept only when it is non-zero: a column value of 4512
    /// gives InvoiceId 4512, while 0 gives null, so callers can test HasValue to find activities
    /// with no invoice.
    /// </summary>
    private static ExpenseActivity Parser(DataReaderParserContext Context)
    {
        return new()
        {
            Id = Context.TryParseLong(0),
            Type = Context.TryParseExpenseActivityType(1),
            ExpenseActivityTemplateId = Context.TryParseString(2, @default: true),
            MatterId = Context.TryParseString(3, @default: true),
            UserId = Context.TryParseString(4, @default: true),
            StatusId = Context.TryParseString(5, @default: true),
            InvoiceId = Context.TryParseLong(6) is var InvoiceValue && InvoiceValue != 0 ? InvoiceValue : (long?)null,
            Incurred_Date = Context.TryParseDateTime(7),
            Incurred_Quantity = Context.TryParseDecimal(8),
            Incurred_Rate = Context.TryParseDecimal(9),
            Incurred_Total = Context.TryParseDecimal(10),
            Billed_Date = Context.TryParseDateTime(11),
            Billed_Quantity = Context.TryParseDecimal(12),
            Billed_Rate = Context.TryParseDecimal(13),
            Billed_Total = Context.TryParseDecimal(14)
        };
    }

    /// <summary>
    /// Adding or removing a name here moves every later ordinal in Parser, so both lists must be
    /// changed together.
    /// </summary>
    public static IAsyncEnumerable<ExpenseActivity> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var Schema =
            """
            [Id],
            [Type],
            [ExpenseActivityTemplateId],
            [MatterId],
            [UserId],
            [StatusId],
            [InvoiceId],
            [Incurred_Date],
            [Incurred_Quantity],
            [Incurred_Rate],
            [Incurred_Total],
            [Billed_Date],
            [Billed_Quantity],
            [Billed_Rate],
            [Billed_Total]
            """;

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Schema, Token);
    }
}
