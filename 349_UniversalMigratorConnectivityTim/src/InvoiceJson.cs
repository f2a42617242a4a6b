using System;
using System.Collections.Immutable;
using System.Linq;

namespace UniversalMigrator.Connectivity.TimeSolv
{
    /// <summary>
    /// One invoice as deserialized from the time-and-billing service; init-only members keep each
    /// record immutable after it is read, so with-expressions yield copies.
    /// </summary>
    public record InvoiceJson : JsonBase<Int64>, ICreatedAt
    {
        /// <summary>
        /// The default! initializer only silences nullable warnings; the property can still be null
        /// when a field is missing from the payload.
        /// </summary>
        public string FirstName { get; init; } = default!;

        public string LastName { get; init; } = default!;

        public string AddressLine1 { get; init; } = default!;

        public string AddressLine2 { get; init; } = default!;

        public string City { get; init; } = default!;

        /// <remarks>Contains the same value as Province_Region</remarks>
        public string State { get; init; } = default!;

        /// <remarks>Contains same value as State</remarks>
        public string ProvinceRegion { get; init; } = default!;

        public string PostalCode { get; init; } = default!;

        public string Country { get; init; } = default!;

        public string Email { get; init; } = default!;

        public string AdditionalEmail { get; init; } = default!;

        /// <summary>
        /// Unlike FinalizedDate, the DateTime dates fall back to DateTime.MinValue when absent,
        /// which cannot be told apart from a real minimum date.
        /// </summary>
        public DateTime CreatedDate { get; init; }

        public Int64 CreatedBy { get; init; }

        public DateTime Date { get; init; }

        /// <summary>
        /// Date from which the data should be included in the invoice
        /// </summary>
        public DateTime StartDate { get; init; }

        /// <summary>
        /// Date until which the data should be included in the invoice
        /// </summary>
        public DateTime EndDate { get; init; }

        /// <summary>
        /// Kept as a string while the other dates are DateTime, so an empty or unfinalized value
        /// can pass through without a parse.
        /// </summary>
        public string FinalizedDate { get; init; } = default!;

        /// <summary>
        /// This is a unique identifier for an invoice and cannot be repeatable.
        /// If blank, the invoice number will be the same as the codebase Invoice_ID
        /// of the imported invoice.
        /// </summary>
        public Int64 InvoiceNumber { get; init; }

        /// <remarks>
        /// This can be Null or Unposted or Posted or Finalized
        /// where the invoice status will change as:
        /// when Imported, status is: Unposted.
        /// when Posted, status is: Posted.
        /// when Finalized, status is: Finalized.
        /// by default, right after Allocate, status is: Posted.
        /// 
        /// The user can not directly change one status to another, each status has its own button in the user interface.
        /// For Example, if the invoice is Finalized, it can be reversed to Posted or Unposted status.
        /// </remarks>
        public string InvoiceStatus { get; init; } = default!;

        /// <summary>
        /// The invoice's adjustment total; a positive number increases the balance
        /// due, a negative number reduces the balance due
        /// </summary>
        public decimal AdjustmentAmount { get; init; }

        /// <summary>
        /// The Value of the one-time amount that will be taken off the invoice
        /// balance when payment is received by the invoice due date
        /// </summary>
        public decimal DiscountAmount { get; init; }

        /// <summary>
        /// The value of the one-time fee that will be charged to the client if the
        /// invoice is not paid in full by the due date
        /// </summary>
        public decimal InterestAmount { get; init; }

        /// <remarks>Total of Fixed Fee transaction</remarks>
        public decimal FixedFeeAmount { get; init; }

        public decimal InvoiceAmount { get; init; }

        public Int64 GracePeriod { get; init; }

        public Boolean IsConsolidated { get; init; }

        public Boolean IsSplitInvoice { get; init; }

        public DateTime LastSentDate { get; init; }

        public string PaymentTerms { get; init; } = default!;

        public string PaymentTermsDescription { get; init; } = default!;

        public string BillingType { get; init; } = default!;

        /// <summary>
        /// If the invoice's billing type is project, this property contains the PlanTask Id
        /// </summary>
        public Int64 PlanTaskId { get; init; }

        /// <summary>
        /// Stored as delivered by the service; nothing here recomputes it from the component
        /// amounts.
        /// </summary>
        public decimal BalanceDue { get; init; }

        public Boolean SentByAutomail { get; init; }

        public Boolean SentByEmail { get; init; }

        public Boolean SentPrintedCopy { get; init; }

        public decimal TaxAmountExpense { get; init; }

        public decimal TaxAmountTime { get; init; }

        /// <summary>
        /// Rates are kept next to the tax amounts they produced; neither is derived from the other
        /// in this record.
        /// </summary>
        public decimal TaxRateExpense { get; init; }

        public decimal TaxRateTime { get; init; }

        public decimal TotalTime { get; init; }

        public decimal TotalExpenses { get; init; }

        public Int64 ClientId { get; init; }

        /// <remarks>Custom invoice number</remarks>
        public string Reference { get; init; } = default!;

        /// <summary>
        /// If the Invoice is a project invoice (billing type = Project), this will include a list of project IDs on the invoice
        /// </summary>
        public ImmutableArray<InvoiceProjectJson>? Projects { get; init; }
    }
}
