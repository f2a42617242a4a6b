/*
 * Binds ExpenseActivityJson to the /expenses path fragment.
 */
namespace UniversalMigrator.Connectivity.Harvest;

public class ExpenseActivityEndpoint : JsonEndpoint<ExpenseActivityJson> {
	protected override string GetFragment() => $"/expenses";

}
