/*
 * Immutable record for an expense activity: it adds an optional category reference, an optional
 * receipt, the cost, the units and the spend date to the shared activity fields.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Harvest;

public record ExpenseActivityJson : ActivityJson
{
    public required IdReference<ExpenseCategoryJson>? Expense_Category { get; init; }

    public required ExpenseActivityReceiptJson? Receipt { get; init; }

    public required decimal Total_Cost { get; init; }

    public required decimal Units { get; init; }

    public required DateTimeOffset? Spent_Date { get; init; }
}
