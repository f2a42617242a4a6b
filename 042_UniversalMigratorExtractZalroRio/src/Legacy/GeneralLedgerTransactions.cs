/*
 * Defines two immutable records read from a legacy ledger source: individual general ledger
 * transactions and the categories they belong to. Each record has a private Parser that maps named
 * columns of one data reader row onto its required properties. Each record's static ListAsync
 * passes that parser, a query, the connection details and the cancellation token to
 * LegacyParser.ListAsync and returns the resulting async stream. Each debugger display extends the
 * base builder with the record's subject text.
 */
using System.Collections.Immutable;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ZalroRio.Legacy;

internal record GeneralLedgerTransaction : LegacyRecord<long>
{
    public required DateOnly? Date { get; init; }
    public required decimal Amount { get; init; }
    public required string Subject { get; init; }
    public required long? BankAccountId { get; init; }
    public required long? InvoiceId { get; init; }
    public required long? CategoryId { get; init; }
    public required long? MatterId { get; init; }
    public required DateOnly? TransactionDate { get; init; }
    public required string ReferenceCode { get; init; }
    public required string Period { get; init; }
    public required BankTransactionType TransactionType { get; init; }

    /// <summary>
    /// Adds Subject to the base display data, so the debugger view shows the transaction's text
    /// next to whatever the base record contributes.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Subject);
    }

    /// <summary>
    /// Builds one transaction from the current row by column name. Each foreign id goes through
    /// DefaultIsNull with 0L, and each date goes through OldIsNull, to produce the nullable values
    /// the properties declare. The numeric transaction_type column is converted into the enum by
    /// BankTransactionTypes.Parse.
    /// </summary>
    private static GeneralLedgerTransaction Parser(DataReaderParserContext Context)
    {
        return new()
        {
            Id = Context.TryParseLong("id"),
            CategoryId = Context.TryParseLong("category_id")
                .DefaultIsNull(0L),
            InvoiceId = Context.TryParseLong("invoice_id")
                .DefaultIsNull(0L),
            BankAccountId = Context.TryParseLong("bank_account_id")
                .DefaultIsNull(0L),
            MatterId = Context.TryParseLong("matter_id")
                .DefaultIsNull(0L),
            ReferenceCode = Context.TryParseString("reference_code", true),
            Subject = Context.TryParseString("subject", true),
            Period = Context.TryParseString("period", true),
            Date = Context.TryParseDateOnly("date")
                .OldIsNull(),
            Amount = Context.TryParseDecimal("amount"),
            TransactionDate = Context.TryParseDateOnly("transaction_date")
                .OldIsNull(),
            TransactionType = BankTransactionTypes.Parse(
                Context.TryParseLong("transaction_type")),
        };
    }

    /// <summary>
    /// The stream comes straight from LegacyParser, with Parser supplying the row mapping and Token
    /// passed on for cancellation.
    /// </summary>
    public static IAsyncEnumerable<GeneralLedgerTransaction> ListAsync(
        string ConnectionString, DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        var query = "";

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token);
    }
}

internal record GeneralLedgerTransactionCategory : LegacyRecord<long>
{
    public required bool IsArchived { get; init; }
    public required string ReferenceCode { get; init; }

    /// <summary>
    /// Holds exactly seven entries, in the column order subject1 through subject7.
    /// </summary>
    public required ImmutableArray<string> Subjects { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Subjects.Coalesce());
    }

    /// <summary>
    /// Fills Subjects from the seven subject columns in a fixed order, so a given index always
    /// refers to the same column.
    /// </summary>
    private static GeneralLedgerTransactionCategory Parser(DataReaderParserContext Context)
    {
        return new()
        {
            Id = Context.TryParseLong("id"),
            IsArchived = Context.TryParseBool("is_archived"),
            ReferenceCode = Context.TryParseString("reference_code", true),
            Subjects =
            [
                Context.TryParseString("subject1", true),
                Context.TryParseString("subject2", true),
                Context.TryParseString("subject3", true),
                Context.TryParseString("subject4", true),
                Context.TryParseString("subject5", true),
                Context.TryParseString("subject6", true),
                Context.TryParseString("subject7", true),
            ],
        };
    }

    /// <summary>
    /// Mirrors the transaction listing, but uses this record's Parser.
    /// </summary>
    public static IAsyncEnumerable<GeneralLedgerTransactionCategory> ListAsync(
        string ConnectionString, DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        var query = "";

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token);
    }
}
