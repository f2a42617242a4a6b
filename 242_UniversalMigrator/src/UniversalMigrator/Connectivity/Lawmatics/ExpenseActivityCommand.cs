/*
 * Extends the activity command's content with expense fields, each added under its own property
 * name through AddCustom.
 */
using System.Dynamic;
using System.Text.Json;
using UniversalMigrator.Connectivity.Lawmatics;

namespace UniversalMigrator.Connectivity.Lawmatics;

public record ExpenseActivityCommand : ActivityCommand
{
    /// <summary>
    /// The value type is a nullable string, so the Optional can hold an explicit null.
    /// </summary>
    public Optional<string?> Billing_Expense_Type_Id { get; init; }
    public Optional<DateTimeOffset> Expensed_At { get; init; }
    public Optional<long> Cost_Cents { get; init; }

    /// <summary>
    /// Builds on ActivityCommand's content, and this adds three more fields to it.
    /// </summary>
    protected override ExpandoObject GetNextContent()
        => base.GetNextContent()
               .AddCustom(Billing_Expense_Type_Id, nameof(Billing_Expense_Type_Id))
               .AddCustom(Expensed_At, nameof(Expensed_At))
               .AddCustom(Cost_Cents, nameof(Cost_Cents));
}
