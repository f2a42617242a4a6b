// Column tables of the Omega records that list their columns by index (the chart of accounts,
// the ledger history and the expense templates): their column names are not in this repository,
// so each entry gives the name of its index.
namespace UniversalMigrator.Extract.Omega.Legacy;

/// <summary>
/// How a column name is quoted in a select list.
/// </summary>
internal enum ColumnEscapeMode
{
    Brackets,
}

internal static class ColumnTableExtensions
{
    /// <summary>
    /// The names as a comma separated select list, each quoted as the mode says.
    /// </summary>
    public static string ToColumnNames(this IEnumerable<string> Columns, ColumnEscapeMode EscapeMode) => EscapeMode switch
    {
        ColumnEscapeMode.Brackets => string.Join(", ", Columns.Select(x => $"[{x.Replace("]", "]]")}]")),
        _ => throw new ArgumentOutOfRangeException(nameof(EscapeMode)),
    };
}

internal partial record GLChartOfAccount
{
    private const ColumnEscapeMode EscapeMode = ColumnEscapeMode.Brackets;
    private const int ColumnId = 0;
    private const int ColumnReferenceCode = 1;
    private const int ColumnSubject = 2;
    private const int ColumnAccountType = 3;
    private const int ColumnIsActive = 4;
    private const int ColumnIsCheckingAccount = 5;
    private static readonly string[] columns = [nameof(ColumnId), nameof(ColumnReferenceCode), nameof(ColumnSubject), nameof(ColumnAccountType), nameof(ColumnIsActive), nameof(ColumnIsCheckingAccount)];
}

internal partial record GLTransaction
{
    private const ColumnEscapeMode EscapeMode = ColumnEscapeMode.Brackets;
    private const int ColumnReferenceCode = 0;
    private const int ColumnSubject = 1;
    private const int ColumnCurrentBalance = 2;
    private const int ColumnCurrentMonthActivity = 3;
    private static readonly string[] columns = [nameof(ColumnReferenceCode), nameof(ColumnSubject), nameof(ColumnCurrentBalance), nameof(ColumnCurrentMonthActivity)];
}

internal partial record ExpenseActivityTemplate
{
    private const ColumnEscapeMode EscapeMode = ColumnEscapeMode.Brackets;
    private const int ColumnId = 0;
    private const int ColumnReferenceCode = 1;
    private const int ColumnDescription = 2;
    private static readonly string[] columns = [nameof(ColumnId), nameof(ColumnReferenceCode), nameof(ColumnDescription)];
}
