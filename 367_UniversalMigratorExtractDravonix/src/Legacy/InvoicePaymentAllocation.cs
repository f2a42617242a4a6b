/*
 * Reads the legacy payment allocation table into InvoicePaymentAllocation records, each tied to an
 * invoice, client, matter, user and allocation group and holding amounts split into taxable and
 * non-taxable parts for time, expenses, fees and costs, plus interest and a single tax figure.
 * ListAsync passes the table name and the private Parser to LegacyParser.ListAsync, and Parser
 * builds one record from each reader row. Total is derived from the ten amounts and shown in the
 * debugger display.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Dravonix.Legacy;

internal record InvoicePaymentAllocation : LegacyRecord<long>
{
    public required long? ClientId { get; init; }

    public required long? MatterId { get; init; }

    public required long? UserId { get; init; }

    /// <summary>
    /// Holds the invoice number read through InvoiceNumber; Invoice records use that number as
    /// their Id.
    /// </summary>
    public required long? InvoiceId { get; init; }

    /// <summary>
    /// Read as a plain long, unlike the other ids, which go through the Context id helpers.
    /// </summary>
    public required long? AllocationGroupId { get; init; }

    public required decimal Time_Taxable { get; init; }

    public required decimal Time_NonTaxable { get; init; }

    public required decimal Expenses_Taxable { get; init; }

    public required decimal Expenses_NonTaxable { get; init; }

    public required decimal Fees_Taxable { get; init; }

    public required decimal Fees_NonTaxable { get; init; }

    public required decimal Costs_Taxable { get; init; }

    public required decimal Costs_NonTaxable { get; init; }

    public required decimal Interest { get; init; }

    /// <summary>
    /// One tax figure, where Invoice keeps separate fee, expense and cost tax.
    /// </summary>
    public required decimal Tax { get; init; }

    /// <summary>
    /// Adds all ten amounts, both taxable and non-taxable halves included; for example Fees_Taxable
    /// 50, Fees_NonTaxable 25, Tax 5 and the rest zero give 80.
    /// </summary>
    public decimal Total => decimal.Zero + Fees_Taxable + Fees_NonTaxable + Expenses_Taxable + Expenses_NonTaxable + Costs_Taxable + Costs_NonTaxable + Time_Taxable + Time_NonTaxable + Interest + Tax;

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Appends Total after the base display data.
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Total);
    }

    private static InvoicePaymentAllocation Parser(DataReaderParserContext Context)
    {
        // Every property is marked required, so each must be set in this initializer or the code
        // does not compile.
        return new InvoicePaymentAllocation
        {
            Id = Context.Oid(IInvoicePaymentAllocationsTable.ID),
            ClientId = Context.ClientOid(IInvoicePaymentAllocationsTable.CL_OID),
            MatterId = Context.CaseOid(IInvoicePaymentAllocationsTable.CA_OID),
            UserId = Context.PersonOid(IInvoicePaymentAllocationsTable.US_OID),
            InvoiceId = Context.InvoiceNumber(IInvoicePaymentAllocationsTable.INVOICE_NO),
            AllocationGroupId = Context.TryParseLong(IInvoicePaymentAllocationsTable.ALLOCATION_GROUP_NO),
            Time_Taxable = Context.TryParseDecimal(IInvoicePaymentAllocationsTable.TIME_TAXABLE),
            Time_NonTaxable = Context.TryParseDecimal(IInvoicePaymentAllocationsTable.TIME_NONTAXABLE),
            Expenses_NonTaxable = Context.TryParseDecimal(IInvoicePaymentAllocationsTable.EXPENSES_NONTAXABLE),
            Expenses_Taxable = Context.TryParseDecimal(IInvoicePaymentAllocationsTable.EXPENSES_TAXABLE),
            Fees_NonTaxable = Context.TryParseDecimal(IInvoicePaymentAllocationsTable.FEES_NONTAXABLE),
            Fees_Taxable = Context.TryParseDecimal(IInvoicePaymentAllocationsTable.FEES_TAXABLE),
            Costs_NonTaxable = Context.TryParseDecimal(IInvoicePaymentAllocationsTable.COSTS_NONTAXABLE),
            Costs_Taxable = Context.TryParseDecimal(IInvoicePaymentAllocationsTable.COSTS_TAXABLE),
            Interest = Context.TryParseDecimal(IInvoicePaymentAllocationsTable.INTEREST),
            Tax = Context.TryParseDecimal(IInvoicePaymentAllocationsTable.TAX),
        };
    }

    public static IAsyncEnumerable<InvoicePaymentAllocation> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Only the table name is passed as query text.
        var Sql = IInvoicePaymentAllocationsTable.TABLE_NAME;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Sql, Token);
    }
}
