/*
 * Holds one matter expense record as a set of optional values, on top of whatever JsonBase<string>
 * supplies. Every property is nullable and init-only, so an absent value stays null and values are
 * fixed once the object is built.
 */
using System;

namespace UniversalMigrator.Connectivity.FirmCentral.Expenses.MatterExpenses
{

    /// <summary>
    /// Being a record, two instances compare equal when their property values match, and a
    /// with-expression yields a changed copy instead of mutating this one.
    /// </summary>
    public record MatterExpenseJson : JsonBase<string>
    {
        public string? ActivityId { get; init; }
        public string? ActivityCode { get; init; }
        public string? ActivityDescription { get; init; }
        public decimal? ExpenseRate { get; init; } 
        public string? ClientId { get; init; }
        public string? ClientName { get; init; }
        public string? ClientDisplayName { get; init; }
        public string? MatterId { get; init; }
        public string? MatterName { get; init; }
        public string? ExternalNarrative { get; init; }
        public decimal? Quantity { get; init; } 
        public decimal? PricePerUnit { get; init; } 
        /// <summary>
        /// Nothing here ties Total to Quantity times PricePerUnit, or Rate to ExpenseRate; each is
        /// stored as given.
        /// </summary>
        public decimal? Total { get; init; } 
        public bool? IsTaxable { get; init; } 
        public string? Notes { get; init; }
        public DateTimeOffset? Date { get; init; } 
        public bool? IsReimbursed { get; init; } 
        public bool? IsPreBill { get; init; } 
        public bool? IsBilled { get; init; } 
        public bool? IsPayable { get; init; } 
        public bool? IsFirmPayment { get; init; } 
        public bool? IsCheckRequested { get; init; } 
        /// <summary>
        /// These object-typed properties declare no shape, so callers must check the runtime type
        /// before using a value.
        /// </summary>
        public object? PaidToName { get; init; }
        public object? PaidToContactId { get; init; }
        public string? UserId { get; init; }
        public bool? IsNew { get; init; } 
        public string? UserName { get; init; }
        public string? MatterNumber { get; init; }
        public object? UseLedes { get; init; }
        public bool? NonBillable { get; init; } 
        /// <summary>
        /// Typed as decimal rather than long, so fractional values are kept.
        /// </summary>
        public decimal? ChangedDateTick { get; init; } 
        public long? AdjustmentType { get; init; } 
        public string? BillId { get; init; }
        public long? InvoiceNumber { get; init; } 
        public string? PaymentStatus { get; init; }
        public object? TaxRateId { get; init; }
        public object? TaxAmount { get; init; }
        public object? TaxGst { get; init; }
        public object? TaxPsthst { get; init; }
        public bool? ActivityIsOtherCharge { get; init; } 
        public bool? IsBillable { get; init; } 
        public decimal? Rate { get; init; } 
    }
}
