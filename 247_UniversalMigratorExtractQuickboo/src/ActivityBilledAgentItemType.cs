/*
 * Lists the kinds of billed activity items.
 */
namespace UniversalMigrator.Extract.Quickbooks.Agents {
    enum ActivityBilledAgentItemType {
        /// <summary>
        /// As the zero value, this is the default for any unset field.
        /// </summary>
        Unknown,
        TimeEntry,
        ExpenseEntry,
        FeeEntry,
    }
}
