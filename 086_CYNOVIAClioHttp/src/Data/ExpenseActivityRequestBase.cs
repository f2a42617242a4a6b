/*
 * Adds the expense category and UTBMS expense ids shared by the expense-type activity requests,
 * extending the base ToActivityData so each expense subclass that calls it gets them.
 */
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data;

public abstract class ExpenseActivityRequestBase : ActivityRequestBase
{
    public Optional<long?> Expense_Category_Id { get; set; } = new();
    public Optional<long?> Utbms_Expense_Id { get; set; } = new();

    protected override ActivityRequest ToActivityData()
    {
        var Data = base.ToActivityData();

        Data.Expense_Category_Id = Expense_Category_Id;
        Data.Utbms_Expense_Id = Utbms_Expense_Id;

        return Data;
    }
}
