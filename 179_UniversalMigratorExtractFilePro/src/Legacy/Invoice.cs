using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.FilePro.Legacy;

#nullable enable
#pragma warning disable

/// <summary>
/// Represents the _invoices_
/// </summary>
internal record Invoice : LegacyRecord<long>
{
    /// <summary>
    /// The _matter_id_
    /// </summary>
    public required string MatterId
    {
        get;
        init;
    }

    /// <summary>
    /// The _reference_code_
    /// </summary>
    public required string ReferenceCode
    {
        get;
        init;
    }

    /// <summary>
    /// The _issued_at_
    /// </summary>
    public required DateOnly? Issued_At
    {
        get;
        init;
    }

    /// <summary>
    /// The _due_at_
    /// </summary>
    public required DateOnly? Due_At
    {
        get;
        init;
    }

    /// <summary>
    /// The _description_
    /// </summary>
    public required string Description
    {
        get;
        init;
    }

    /// <summary>
    /// The _tax_
    /// </summary>
    public required decimal Tax
    {
        get;
        init;
    }

    /// <summary>
    /// The _amount_
    /// </summary>
    public required decimal Amount
    {
        get;
        init;
    }

    /// <summary>
    /// The _tax_balance_outstanding_
    /// </summary>
    public required decimal Tax_BalanceOutstanding
    {
        get;
        init;
    }

    /// <summary>
    /// The _amount_balance_outstanding_
    /// </summary>
    public required decimal Amount_BalanceOutstanding
    {
        get;
        init;
    }

    /// <summary>
    /// The _is_reversed_
    /// </summary>
    public required bool IsReversed
    {
        get;
        init;
    }

    /// <summary>
    /// The _reversal_id_
    /// </summary>
    public required long ReversalId
    {
        // This is read from the credit-note-for-invoice column. It is a non-nullable long, so a
        // row that points at no invoice still gets whatever value TryParseLong returns.
        get;
        init;
    }

    /// <summary>
    /// The _created_at_
    /// </summary>
    public required DateTimeOffset? Created_At
    {
        // This is null when the legacy value is the old placeholder. Otherwise it keeps its
        // offset.
        get;
        init;
    }

    /// <inheritdoc/>
    public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
    {
        // The debugger view shows the reference code as data and the matter id as the identifier,
        // after whatever the base record shows.
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(ReferenceCode)
            .Id.Add(MatterId);
    }

    /// <summary>
    /// Maps one row to an Invoice. Dates and creation time pass through OldIsNull so a legacy
    /// placeholder becomes null rather than a real date. Text columns are read with the flag set to
    /// true, while numeric columns have no null fallback.
    /// </summary>
    private static Invoice Parser(DataReaderParserContext Context)
    {
        return new Invoice
        {
            Id = Context.TryParseLong(Lexemma.INVOICE_ID),
            MatterId = Context.TryParseString(Lexemma.MATTER_ID, true),
            ReferenceCode = Context.TryParseString(Lexemma.REFERENCE_CODE, true),
            Description = Context.TryParseString(Lexemma.DESCRIPTION, true),
            Issued_At = Context.TryParseDateOnly(Lexemma.ISSUED_AT).OldIsNull(default(DateOnly?)),
            Due_At = Context.TryParseDateOnly(Lexemma.DUE_AT).OldIsNull(default(DateOnly?)),
            Amount = Context.TryParseDecimal(Lexemma.AMOUNT),
            Tax = Context.TryParseDecimal(Lexemma.TAX),
            Amount_BalanceOutstanding = Context.TryParseDecimal(Lexemma.AMOUNT_BALANCE_OUTSTANDING),
            Tax_BalanceOutstanding = Context.TryParseDecimal(Lexemma.TAX_BALANCE_OUTSTANDING),
            IsReversed = Context.TryParseBool(Lexemma.IS_REVERSED),
            ReversalId = Context.TryParseLong(Lexemma.CREDIT_NOTE_FOR_INVOICE_ID),
            Created_At = Context.TryParseDateTimeOffset(Lexemma.CREATED_AT).OldIsNull()
        };
    }

    /// <summary>
    /// Retrieves a list async of <see cref="Invoice"/>
    /// </summary>
    /// <param name="ConnectionString">The System.Data.IDbConnection.ConnectionString to use</param>
    /// <param name="ConnectionType">The <see cref="DatabaseConnectionType"/> the System.Data.IDbConnection.ConnectionString provides a connection for</param>
    /// <param name="Token">A System.Threading.CancellationToken to observe while waiting for the task to complete</param>
    /// <returns>A collection of <see cref="Invoice"/></returns>
    public static IAsyncEnumerable<Invoice> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // INVOICE_ID appears twice because List takes one key column ahead of the selected column
        // list. MATTERS, the last argument, is the table read from. The column order here should
        // match the fields read in Parser.
        string format = Strings.SQL.Legacy.FilePro.List(Lexemma.INVOICE_ID, Lexemma.INVOICE_ID, Lexemma.MATTER_ID, Lexemma.REFERENCE_CODE, Lexemma.DESCRIPTION, Lexemma.ISSUED_AT, Lexemma.DUE_AT, Lexemma.AMOUNT, Lexemma.TAX, Lexemma.AMOUNT_BALANCE_OUTSTANDING, Lexemma.TAX_BALANCE_OUTSTANDING, Lexemma.IS_REVERSED, Lexemma.CREDIT_NOTE_FOR_INVOICE_ID, Lexemma.CREATED_AT, Lexemma.MATTERS);
        // Rows are streamed lazily, so the query runs only when the sequence is enumerated, and
        // Token is honoured while it is read.
        return LegacyParser.ListAsync<Invoice>(ConnectionString, ConnectionType, Parser, format, Token);
    }
}

#pragma warning restore
#nullable restore
