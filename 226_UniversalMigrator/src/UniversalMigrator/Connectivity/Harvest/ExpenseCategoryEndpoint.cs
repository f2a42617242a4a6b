/*
 * Binds ExpenseCategoryJson to the /expense_categories path fragment.
 */
namespace UniversalMigrator.Connectivity.Harvest;

public class ExpenseCategoryEndpoint : JsonEndpoint<ExpenseCategoryJson> {
	protected override string GetFragment() => $"/expense_categories";

}
