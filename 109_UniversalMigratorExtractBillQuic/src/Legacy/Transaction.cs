/*
 * Loads every row of the invoice table as an immutable Transaction record. ListAsync builds a
 * SELECT * query over that table and passes it, with the private Parser, to
 * LegacyParser.ListAsync, which hands Parser a DataReaderParserContext for each row. Parser reads
 * each column through that context into the required init-only properties, so every record is
 * fully populated when it is built.
 */
namespace UniversalMigrator.Extract.BillQuick.Legacy;

internal record Transaction : LegacyBase
{
    public required string InvoiceReferenceCode { get; init; }
    public required string PaymentId { get; init; }
    public required string MatterId { get; init; }
    public required string ClientId { get; init; }
    public required DateOnly? TransactionDate { get; init; }
    public required decimal BilledAmount { get; init; }
    public required decimal PaymentAmount { get; init; }
    public required string Memo_1 { get; init; }
    public required string Memo_2 { get; init; }
    public required string Custom_Invoice_Other1 { get; init; }
    public required string Custom_Invoice_Other2 { get; init; }
    public required string Custom_Invoice_Other3 { get; init; }
    public required string Custom_Invoice_Other4 { get; init; }
    public required string Custom_Invoice_Other5 { get; init; }

    /// <summary>
    /// Adds InvoiceReferenceCode to the base debugger text, so individual rows can be told apart
    /// when inspecting a list while debugging.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data
            .Add(InvoiceReferenceCode);
    }

    /// <summary>
    /// Used only as the per-row callback given to LegacyParser.ListAsync. Every string column is
    /// read with AllowNull: true, and the inherited Id and Updated_At are set here as well.
    /// </summary>
    private static Transaction Parser(DataReaderParserContext Context)
    {
        return new()
        {
            Id = Context.TryParseString(Columns.CBILLCID, AllowNull: true),
            PaymentId = Context.TryParseString(Columns.CTRANSID, AllowNull: true),
            MatterId = Context.TryParseString(Columns.CMATTERID, AllowNull: true),
            ClientId = Context.TryParseString(Columns.CCLIENTID, AllowNull: true),
            TransactionDate = Context.TryParseDateOnly(Columns.TTRANSDATE).OldIsNull(),
            BilledAmount = Context.TryParseDecimal(Columns.NAMOUNT),
            PaymentAmount = Context.TryParseDecimal(Columns.NPAID),
            InvoiceReferenceCode = Context.TryParseString(Columns.CREFERENCECODE, AllowNull: true),
            Memo_1 = Context.TryParseString(Columns.CMEMO1, AllowNull: true),
            Memo_2 = Context.TryParseString(Columns.CMEMO2, AllowNull: true),
            Custom_Invoice_Other1 = Context.TryParseString(Columns.CUSTOM_INVOICE_OTHER1, AllowNull: true),
            Custom_Invoice_Other2 = Context.TryParseString(Columns.CUSTOM_INVOICE_OTHER2, AllowNull: true),
            Custom_Invoice_Other3 = Context.TryParseString(Columns.CUSTOM_INVOICE_OTHER3, AllowNull: true),
            Custom_Invoice_Other4 = Context.TryParseString(Columns.CUSTOM_INVOICE_OTHER5, AllowNull: true),
            Custom_Invoice_Other5 = Context.TryParseString(Columns.CUSTOM_INVOICE_OTHER6, AllowNull: true),
            Updated_At = Context.Updated_At(Columns.DTTM_CHG_LTIME),
        };
    }

    /// <summary>
    /// The query takes the whole table with no filter or ordering, so any selection or sorting has
    /// to happen in the caller. The cancellation token is passed straight through to LegacyParser.
    /// </summary>
    public static IAsyncEnumerable<Transaction> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var Query = $"""
            SELECT *
              FROM {Tables.INVOICE}
        """;

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
    }
}
