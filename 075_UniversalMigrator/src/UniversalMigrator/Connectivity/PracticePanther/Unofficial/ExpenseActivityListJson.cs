/*
 * Immutable record holding one expense entry from a PracticePanther expense list, with nested
 * account, project, user, receipt and invoice-item records alongside its amounts, dates and
 * status. Its debugger display override condenses the entry into cost type, status, notes,
 * description and total.
 */
namespace UniversalMigrator.Connectivity.PracticePanther.Unofficial {
    public record ExpenseActivityListJson: JsonBase {
        public bool IsExpenseSelected { get; init; }

        public bool IsReceipt { get; init; }

        public string StatusName { get; init; } = a.q.tn();

        public AccountJson Account { get; init; }

        public QuickReferenceJson AccountingAccount { get; init; }

        public ProjectJson Project { get; init; }

        public string Notes { get; init; } = a.q.tn();

        public string Description { get; init; } = a.q.tn();

        public UserReferenceJson User { get; init; }

        public System.DateTimeOffset Date { get; init; }

        public decimal Amount { get; init; }

        public decimal Qty { get; init; }

        public decimal TotalAmount { get; init; }

        public System.DateTimeOffset CreatedDate { get; init; }

        public UserReferenceJson CreatedBy { get; init; }

        public PrimaryReceiptJson PrimaryReceipt { get; init; }

        public BillableEntryStatus Status { get; init; }

        public ExpenseCostType CostType { get; init; }

        public InvoiceItemJson SaleDocumentItem { get; init; }

        public string Name { get; init; } = a.q.tn();

        /// <summary>
        /// Extends the base summary in a chain: cost type into Type, status into Status, notes and
        /// description together as Data, and the total after the a.q.ade() text in Postfix.
        /// </summary>
        public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder) => ((System.DisplayBuilderRegion)base.GetDebuggerDisplayBuilder(Builder).Type.Add(CostType).Status).Add(Status).Data.Add((System.Collections.Generic.IEnumerable<string>)new[] {Notes, Description}).Postfix.Add($"{a.q.ade()}{TotalAmount}");
    }
}
