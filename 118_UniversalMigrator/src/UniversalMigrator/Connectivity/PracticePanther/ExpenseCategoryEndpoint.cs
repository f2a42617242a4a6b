namespace UniversalMigrator.Connectivity.PracticePanther;

/// <summary>
/// Reads expense categories from "expense_categories" by Id or as a list.
/// </summary>
public class ExpenseCategoryEndpoint()
	: JsonEndpoint<ExpenseCategoryJson>
{
	protected override string GetFragment() => "expense_categories";
}
