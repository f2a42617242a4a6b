using System;

namespace UniversalMigrator.Extract.BillQuick.Legacy;
/// <summary>
/// Expense Type
/// </summary>
/// <remarks>
/// Stored in WIP_EXPENSEENTRY.DISBFEETYPE
/// </remarks>
/// <list type="bullet">
/// <item>0 - None</item>
/// <item>1 - Expenses</item>
/// <item>2 - Disbursements</item>
/// <item>3 - Recoverable taxes</item>
/// </list>
[Serializable]
public enum ExpenseType
{
    /// <summary>
    /// Stored 0 in DISBFEETYPE, for entries with no expense category.
    /// </summary>
    None = 0,
    /// <summary>
    /// Stored value 1.
    /// </summary>
    Expenses = 1,
    /// <summary>
    /// Stored value 2.
    /// </summary>
    Disbursements = 2,
    /// <summary>
    /// Stored value 3. Renumbering any member breaks the mapping from DISBFEETYPE.
    /// </summary>
    RecoverableTaxes = 3,
    /// <summary>
    /// A null or unlisted DISBFEETYPE (see <see cref="ExpenseTypes.Parse"/>).
    /// </summary>
    Unknown = 4,
    /// <summary>
    /// The name that <see cref="ExpenseTypes.Parse"/> gives stored value 0.
    /// </summary>
    Unknown_0 = None,
    /// <summary>
    /// The name that <see cref="ExpenseTypes.Parse"/> gives stored value 1.
    /// </summary>
    Unknown_1 = Expenses,
}
