/*
 * Reads rows of the legacy invoices table into immutable Invoice records. ListAsync hands the
 * table name and the private Parser to LegacyParser.ListAsync, and Parser maps one reader row to
 * one Invoice, turning the numeric status column into an InvoiceStatus through
 * InvoiceStatuses.Parse. Total is derived on demand from the seven amount fields and is also shown
 * in the debugger display.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Dravonix.Legacy;

internal record Invoice : LegacyRecord<long>
{
    public required long? ClientId { get; init; }

    public required long? MatterId { get; init; }

    public required long DisplayNumber { get; init; }

    public required DateTime Date { get; init; }

    public required InvoiceStatus Status { get; init; }

    public required decimal Fees { get; init; }

    public required decimal Expenses { get; init; }

    public required decimal Costs { get; init; }

    public required decimal Interest { get; init; }

    public required decimal FeeTax { get; init; }

    public required decimal ExpenseTax { get; init; }

    public required decimal CostTax { get; init; }

    /// <summary>
    /// Sum of all seven amount and tax fields, recomputed on every read; for example Fees 100,
    /// Expenses 20, FeeTax 15 and the rest zero give 135.
    /// </summary>
    public decimal Total => decimal.Zero + Fees + Expenses + Costs + Interest + FeeTax + ExpenseTax + CostTax;

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Keeps whatever the base display shows and appends Total to its data.
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Total);
    }

    private static Invoice Parser(DataReaderParserContext Context)
    {
        // Read once because the invoice number serves as both the record key and the displayed
        // number; allocation records refer to invoices by this same number.
        var InvoiceNumber = Context.TryParseLong(IInvoicesTable.INVOICE_NO);
        var Status = InvoiceStatuses.Parse(Context.TryParseLong(IInvoicesTable.INVOICE_STATUS));

        return new Invoice
        {
            Id = InvoiceNumber,
            DisplayNumber = InvoiceNumber,
            ClientId = Context.ClientOid(IInvoicesTable.CL_OID),
            MatterId = Context.CaseOid(IInvoicesTable.CA_OID),
            Date = Context.TryParseDateTime(IInvoicesTable.INVOICE_DATE),
            Status = Status,
            Fees = Context.TryParseDecimal(IInvoicesTable.FEES_VALUE),
            Expenses = Context.TryParseDecimal(IInvoicesTable.EXPENSES_VALUE),
            Costs = Context.TryParseDecimal(IInvoicesTable.COSTS_VALUE),
            Interest = Context.TryParseDecimal(IInvoicesTable.INTEREST_VALUE),
            FeeTax = Context.TryParseDecimal(IInvoicesTable.FEESTAX_VALUE),
            ExpenseTax = Context.TryParseDecimal(IInvoicesTable.EXPENSESTAX_VALUE),
            CostTax = Context.TryParseDecimal(IInvoicesTable.COSTSTAX_VALUE),
        };
    }

    public static IAsyncEnumerable<Invoice> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The table name itself is the only query text handed on.
        var Sql = IInvoicesTable.TABLE_NAME;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Sql, Token);
    }
}
