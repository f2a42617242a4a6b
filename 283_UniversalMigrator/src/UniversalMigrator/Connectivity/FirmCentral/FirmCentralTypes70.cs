/*
 * Records that describe payment entries, payment summaries and contact and client roles as JSON
 * data, all deriving from JsonBase, with the two payment records keyed by a string type argument.
 * The two payment records and the role record override GetDebuggerDisplayBuilder, extending the
 * base builder's output by adding chosen fields to its Type, Data, Postfix or Status sections. The
 * container record groups four optional role lists.
 */
#nullable enable
using System;
using System.Collections.Immutable;
namespace UniversalMigrator.Connectivity.FirmCentral
{
    /// <summary>
    /// Properties are init-only, so a payment's values are fixed once the object is built; the
    /// debugger view shows Note as data and Amount as the postfix.
    /// </summary>
    public record ApPaymentJsonPayment : JsonBase<string>
    {
        /// <inheritdoc />
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
            base.GetDebuggerDisplayBuilder(Builder).Data.Add(Note)
                .Postfix.Add(Amount);

        public string InvoiceId { get; init; }

        public string FinancialPeriodId { get; init; }

        public string BankAccountId { get; init; }

        public string PaymentReference { get; init; }

        public object InvoiceReference { get; init; }

        public string PaymentDescription { get; init; }

        public string Note { get; init; }

        public string InvoiceNumber { get; init; }

        public string PaymentNote { get; init; }

        public bool IsOnHold { get; init; }

        public DateTime InvoiceDate { get; init; }

        public DateTime DueDate { get; init; }

        public decimal Amount { get; init; }

        public decimal OutstandingBalance { get; init; }

        public decimal PaymentTotal { get; init; }
    }

    /// <summary>
    /// Unlike the payment record, these nullable properties use set, so values can change after
    /// construction; PaymentDate is a date without a time, while CreatedDate keeps a time.
    /// </summary>
    public record ApPaymentSummaryJson : JsonBase<string>
    {
        /// <inheritdoc />
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
            base.GetDebuggerDisplayBuilder(Builder).Type.Add(PaymentMethod)
                .Data.Add(Note)
                .Postfix.Add(Reference);

        public string? InvoiceId { get; set; }

        public decimal Amount { get; set; }

        public DateOnly? PaymentDate { get; set; }

        public DateTime? CreatedDate { get; set; }

        public string? FinancialPeriodId { get; set; }

        public string? BankAccountId { get; set; }

        public string? Reference { get; set; }

        public string? Description { get; set; }

        public string? Note { get; set; }

        public string? UserInitials { get; set; }

        public string? VendorName { get; set; }

        public string? PaymentMethod { get; set; }

        public string? PaymentMethodName { get; set; }

        public bool IsReversed { get; set; }

        public bool IsReconciled { get; set; }
    }

    public record ContactRoleJsonContainer : JsonBase
    {
        /// <summary>
        /// Each list is a nullable ImmutableArray struct, so null marks a missing list, distinct
        /// from an empty one, and callers must check HasValue before enumerating.
        /// </summary>
        public ImmutableArray<ContactRoleJson>? PersonContactRoles { get; init; }

        public ImmutableArray<ContactRoleJson>? PersonClientRoles { get; init; }

        public ImmutableArray<ContactRoleJson>? BusinessContactRoles { get; init; }

        public ImmutableArray<ContactRoleJson>? BusinessClientRoles { get; init; }
    }

    /// <summary>
    /// The debugger view shows Name as data and passes IsDeleted to the status section.
    /// </summary>
    public record ContactRoleJson : JsonBase
    {
        public string Name { get; init; }

        public bool IsActive { get; init; }

        public bool IsCustom { get; init; }

        public bool IsDeleted { get; init; }

        /// <inheritdoc />
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
            base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name)
                .Status.IsDeleted(IsDeleted);
    }
}
