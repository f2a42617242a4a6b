/*
 * Adds a reader extension that upper-cases a column's string and maps it to an expense activity
 * type.
 */
namespace UniversalMigrator.Extract.Elite.Legacy;

internal static class __DataReaderExtensions
{
    /// <summary>
    /// A value matching neither cost constant yields Unknown.
    /// </summary>
    public static ExpenseActivityType TryParseExpenseActivityType(this DataReaderParserContext Context, string Column) => Context
        .TryParseString(Column)
        .ToUpperInvariant() switch
    {
        SQL.EXPENSE_ACTIVITY_TYPE_HARD_COST => ExpenseActivityType.HardCost,
        SQL.EXPENSE_ACTIVITY_TYPE_SOFT_COST => ExpenseActivityType.SoftCost,
        _ => ExpenseActivityType.Unknown,
    };
}
