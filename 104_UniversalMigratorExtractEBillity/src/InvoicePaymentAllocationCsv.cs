/*
 * CSV record tying a payment transaction to an invoice and the amount allocated to it.
 */
namespace UniversalMigrator.Extract.EBillity.Agents
;

[CsvRecord]
internal partial record InvoicePaymentAllocationCsv : DisplayRecord
{
    public long InvoicePaymentTransaction_Id { get; init; }

    public long Invoice_Id { get; init; }

    public decimal AllocatedAmount { get; init; }

    /// <summary>
    /// Appends the amount and, as postfix, the invoice id to the base display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(this.AllocatedAmount)
        .Postfix.AddExpression(Invoice_Id);
}
