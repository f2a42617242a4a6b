/*
 * Holds one anticipated disbursement as a record of init-only properties, most of them nullable,
 * and adds its billing description to the debugger display it inherits.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public record GetAnticipatedDisbursementJson : JsonRecord
{
    public string? SupplierCardGuid { get; init; }
    public string? MatterGuid { get; init; }
    public DateTime? TransactionDate { get; init; }
    public string? BillingDescription { get; init; }
    public string? TransactionNumber { get; init; }
    public string? TaxCode { get; init; }
    public string? TaxCodeGuid { get; init; }
    public long?  BillingMode { get; init; }
    /// <summary>
    /// These four are not nullable, so whenever they are not set they read as 0 or false rather
    /// than null.
    /// </summary>
    public long  PaymentMode { get; init; }
    public bool  Deleted { get; init; }
    public bool  IncTax { get; init; }
    public long  RowVersion { get; init; }
    /// <summary>
    /// DeletedDate and DueDate are kept as text, unlike TransactionDate, so their format is not
    /// checked here.
    /// </summary>
    public string? DeletedDate { get; init; }
    public string? DueDate { get; init; }
    public decimal?  BalanceDue { get; init; }
    public decimal?  BalanceAdjustments { get; init; }
    public decimal?  AmountPaid { get; init; }
    public decimal?  AmountIncTax { get; init; }
    public decimal?  AmountExTax { get; init; }
    public decimal?  Tax { get; init; }
    public string? InvoiceTransactionNumber { get; init; }
    public string? InvoiceGuid { get; init; }
    public string? DeleteMessage { get; init; }
    public string? PayToAddressee { get; init; }
    public string? PayToName { get; init; }
    public string? CreatedByStaffId { get; init; }
    /// <summary>
    /// The base builder is filled first, so its data comes before BillingDescription, which may be
    /// null.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(BillingDescription);
    }
}
