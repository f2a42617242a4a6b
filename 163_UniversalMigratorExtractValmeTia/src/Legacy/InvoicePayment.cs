/*
 * Reads every row of the InvoicePayment table through LegacyParser.ListAsync, which hands each row
 * to the private Parser to build an immutable record. Each record holds the invoice and
 * transaction identifiers plus paid amounts split into costs and disbursements, each with its VAT.
 * Paid_Total sums four of these amounts, and the debugger display shows that total.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ValmeTia.Legacy;

/// <summary>
///     Represents a payment record associated with a specific invoice in the ValmeTia 'Invoices' form.
/// </summary>
/// <remarks>Use this model to retrieve payment details for an invoice, such as payment amounts and related
///     financial breakdowns.</remarks>
internal record InvoicePayment : LegacyRecord<string>
{
    public required string InvoiceId { get; init; }
    public required string TransactionId { get; init; }
    public required string BillStatusId { get; init; }
    public required string ContraId { get; init; }
    public required string PayBillCancelledId { get; init; }
    public required string BillPaymentType { get; init; }
    public required decimal Paid_Costs { get; init; }
    public required decimal Paid_Costs_VAT { get; init; }
    public required decimal Paid_Disbs { get; init; }
    public required decimal Paid_Disbs_VAT { get; init; }
    public required decimal Paid_Disbs_XRate { get; init; }
    public required decimal Paid_Disbs_ORate { get; init; }

    /// <summary>
    /// The two disbursement rate fields are not part of the total. For example, costs 100, costs
    /// VAT 20, disbursements 50 and disbursements VAT 10 give 180.
    /// </summary>
    public decimal Paid_Total => decimal.Zero + Paid_Costs + Paid_Costs_VAT + Paid_Disbs + Paid_Disbs_VAT;

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // The payment total is added to the data the base record already shows.
        return base.GetDebuggerDisplayBuilder(Builder).Data.AddExpression(Paid_Total);
    }

    /// <summary>
    /// Each column is found by nameof the matching property, so renaming a property changes which
    /// column is read. The rate columns are parsed before BillPaymentType, but the assignment order
    /// does not affect the result.
    /// </summary>
    private static InvoicePayment? Parser(DataReaderParserContext Context)
    {
        return new InvoicePayment
        {
            Id = Context.TryParseString(nameof(Id), true),
            InvoiceId = Context.TryParseString(nameof(InvoiceId), true),
            TransactionId = Context.TryParseString(nameof(TransactionId), true),
            BillStatusId = Context.TryParseString(nameof(BillStatusId), true),
            ContraId = Context.TryParseString(nameof(ContraId), true),
            PayBillCancelledId = Context.TryParseString(nameof(PayBillCancelledId), true),
            Paid_Disbs_ORate = Context.TryParseDecimal(nameof(Paid_Disbs_ORate)),
            Paid_Disbs_XRate = Context.TryParseDecimal(nameof(Paid_Disbs_XRate)),
            BillPaymentType = Context.TryParseString(nameof(BillPaymentType), true),

            Paid_Costs = Context.TryParseDecimal(nameof(Paid_Costs)),
            Paid_Costs_VAT = Context.TryParseDecimal(nameof(Paid_Costs_VAT)),
            Paid_Disbs = Context.TryParseDecimal(nameof(Paid_Disbs)),
            Paid_Disbs_VAT = Context.TryParseDecimal(nameof(Paid_Disbs_VAT))
        };
    }

    public static IAsyncEnumerable<InvoicePayment> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        const string sqlStatement = "SELECT * FROM [InvoicePayment]";
        // All columns are selected so Parser can pick the ones it needs by name, and the
        // cancellation token is passed straight to LegacyParser.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sqlStatement, Token);
    }
}
