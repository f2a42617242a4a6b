/*
 * Holds one payment entry as an immutable record. Every property is init-only. Text fields default
 * to empty strings, so they are non-null unless declared nullable. Related account, project, user
 * and bank data sit in nullable nested records. Its debugger display extends the base display with
 * Type and Name.
 */
using System;

namespace UniversalMigrator.Connectivity.PracticePanther.Unofficial
{
    public record PaymentListJson
        : JsonBase
    {
        /// <summary>
        /// Default: false
        /// </summary>
        public bool IsPaymentSelected { get; init; } = false;

        /// <summary>
        /// Type, Status and Method are kept as raw integers, and nothing here maps them to
        /// meanings.
        /// </summary>
        public int Type { get; init; }
        public int Status { get; init; }
        public decimal NetAmount { get; init; }
        public string CurrencySymbol { get; init; } = string.Empty;
        public string MethodName { get; init; } = string.Empty;
        public string ContactEmail { get; init; } = string.Empty;
        public string ContactDisplayName { get; init; } = string.Empty;
        public string CompanyName { get; init; } = string.Empty;
        public AccountJson? Account { get; init; }
        public ProjectJson? Project { get; init; }
        public UserReferenceJson? CreatedBy { get; init; }
        public DateTimeOffset CreatedDate { get; init; }
        public string Notes { get; init; } = string.Empty;
        public int Number { get; init; }
        public string CurrencyCode { get; init; } = string.Empty;
        public decimal AmountApplied { get; init; }
        public decimal AmountCredited { get; init; }
        public int Method { get; init; }
        public string? TransactionId { get; init; }
        public BankAccountJson? BankAccount { get; init; }
        public bool IsReconciled { get; init; }
        /// <summary>
        /// Nothing in this record ties this nullable date to IsReconciled, so they can disagree.
        /// </summary>
        public DateTimeOffset? ReconciledDate { get; init; }
        public UserReferenceJson? ReconciledBy { get; init; }
        public bool? CheckIsPrinted { get; init; }
        public bool IsDepositSlipPrinted { get; init; }
        public int? CheckNumber { get; init; }
        /// <summary>
        /// Unlike the other amounts, the name marks this one as cents, and no conversion happens
        /// here.
        /// </summary>
        public decimal FeeAmountInCents { get; init; }
        public string? RefundParentPaymentGuid { get; init; }
        public decimal Amount { get; init; }
        public string Name { get; init; } = string.Empty;
        public DateTimeOffset Date { get; init; }

        /// <summary>
        /// Calls the base builder first, so its entries come before Type and Name.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
            base.GetDebuggerDisplayBuilder(Builder).Type.Add(Type).Data.Add(Name);

        public PaymentListJson() { }
    }
}
