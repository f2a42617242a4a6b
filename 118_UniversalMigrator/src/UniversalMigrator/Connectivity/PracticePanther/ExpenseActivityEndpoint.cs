namespace UniversalMigrator.Connectivity.PracticePanther;

/// <summary>
/// Reads expense activities from "expense_activities" by Id or as a list.
/// </summary>
public class ExpenseActivityEndpoint()
	: JsonEndpoint<ExpenseActivityJson>
{
	protected override string GetFragment() => "expense_activities";
}
