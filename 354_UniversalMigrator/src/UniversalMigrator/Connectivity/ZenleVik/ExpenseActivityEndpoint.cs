/*
 * Expense activity records keyed by long ids, setting only the base path.
 */
namespace UniversalMigrator.Connectivity.ZenleVik
{
	public class ExpenseActivityEndpoint : Endpoint<long, ExpenseActivityJson>
	{
		protected override string BaseUriFragment() => a.ay.xh();
	}
}
