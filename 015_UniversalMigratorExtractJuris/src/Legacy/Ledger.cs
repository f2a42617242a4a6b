/*
 * Reads legacy ledger rows into immutable Ledger records. Both list methods build a query that
 * selects the same fifteen columns and pass it, with the shared Parser, to LegacyParser.ListAsync,
 * which returns the rows as an async stream of records. ListInvoicesAsync scans LedgerMAIN for
 * three ledger codes. ListTransactionsAsync reads LedgerHIST rows for one MatterId and BillId
 * pair, which is the same pair every invoice record carries. MatterBillId turns that pair into a
 * single text key.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Juris.Legacy;

internal record Ledger : LegacyRecord<long>
{
    public required long MatterId { get; init; }

    /// <summary>
    /// Filled from the LedgerID column, so it is the value that ListTransactionsAsync matches
    /// against LedgerId.
    /// </summary>
    public required long BillId { get; init; }

    public required DateTime Date_Local { get; init; }

    public required LedgerType Type { get; init; }

    /// <summary>
    /// Cash comes from ReceiptAmt and is left out of Total.
    /// </summary>
    public required decimal Cash { get; init; }
    public required decimal Fees { get; init; }
    public required decimal CashExpenses { get; init; }
    public required decimal NonCashExpenses { get; init; }
    public required decimal Surcharge { get; init; }
    public required decimal Tax1 { get; init; }
    public required decimal Tax2 { get; init; }
    public required decimal Tax3 { get; init; }
    public required decimal Interest { get; init; }

    /// <summary>
    /// Sums every amount except Cash and applies the sign or scale that the ledger type gives. For
    /// example, with Fees 100, Tax1 5 and all other amounts 0, a multiplier of -1 gives -105.
    /// </summary>
    public decimal Total => (Fees + CashExpenses + NonCashExpenses + Surcharge + Tax1 + Tax2 + Tax3 + Interest) * Type.Multiplier();

    public required string? Comment { get; init; }

    /// <summary>
    /// Debugger text shows the ledger type, the comment, and the computed total as a suffix.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Type.Add(Type)
        .Data.Add(Comment)
        .Postfix.Add($"Total {Total}")
    ;

    /// <summary>
    /// Maps one data row by column name. Each name must be one of the columns the queries select.
    /// Comment is the only field that accepts a database null.
    /// </summary>
    private static Ledger Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseLong("ID"),
        MatterId = Context.TryParseLong("MatterID"),
        BillId = Context.TryParseLong("LedgerID"),
        Type = Context.TryParseLedgerType("LedgerCodeID"),
        Date_Local = Context.TryParseDateTime("LedgerDate"),
        Cash = Context.TryParseDecimal("ReceiptAmt"),
        Fees = Context.TryParseDecimal("FeeAmt"),
        CashExpenses = Context.TryParseDecimal("CostAmt"),
        NonCashExpenses = Context.TryParseDecimal("ExpAmt"),
        Surcharge = Context.TryParseDecimal("SurchargeAmt"),
        Tax1 = Context.TryParseDecimal("Tax1Amt"),
        Tax2 = Context.TryParseDecimal("Tax2Amt"),
        Tax3 = Context.TryParseDecimal("Tax3Amt"),
        Interest = Context.TryParseDecimal("InterestAmt"),
        Comment = Context.TryParseString("Comment", allowDBNull: true),
    };

    /// <summary>
    /// Streams LedgerMAIN rows whose code is B, A or R. They are ordered by matter, then ledger id,
    /// then date, so rows for the same matter and bill arrive next to each other.
    /// </summary>
    public static IAsyncEnumerable<Ledger> ListInvoicesAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default
    )
    {
        var query = """
            Select
                ID,
                MatterID,
                LedgerID,
                LedgerDate,
                LedgerCodeID,
                ReceiptAmt,
                FeeAmt,
                CostAmt,
                ExpAmt,
                SurchargeAmt,
                Tax1Amt,
                Tax2Amt,
                Tax3Amt,
                InterestAmt,
                Comment
            From
                LedgerMAIN
            Where
                LedgerCodeID in ('B', 'A', 'R')
            Order By
                MatterId,
                LedgerId,
                LedgerDate
        """;

        return LegacyParser.ListAsync(
            ConnectionString,
            ConnectionType,
            Parser,
            query,
            Token
        );
    }

    /// <summary>
    /// Streams LedgerHIST rows for one matter and bill. The query has no Order By, so row order is
    /// whatever the database returns.
    /// </summary>
    public static IAsyncEnumerable<Ledger> ListTransactionsAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        long MatterId,
        long BillId,
        CancellationToken Token = default
    )
    {
        // Both ids are long values written straight into the SQL text as numbers.
        var query = $"""
            Select
                ID,
                MatterID,
                LedgerID,
                LedgerDate,
                LedgerCodeID,
                ReceiptAmt,
                FeeAmt,
                CostAmt,
                ExpAmt,
                SurchargeAmt,
                Tax1Amt,
                Tax2Amt,
                Tax3Amt,
                InterestAmt,
                Comment
            From
                LedgerHIST
            Where 
                MatterId = {MatterId}
                and LedgerId = {BillId}
        """;

        return LegacyParser.ListAsync(
            ConnectionString,
            ConnectionType,
            Parser,
            query,
            Token
        );
    }

    /// <summary>
    /// For example, (42, 7) gives "42|7". A null BillId gives "42|", because a null interpolates as
    /// empty.
    /// </summary>
    public static string MatterBillId(
        long MatterId,
        long? BillId
    ) => $"{MatterId}|{BillId}";
}
