/*
 * Gives the ExpenseJson query endpoint its default path under /CasePacer/api.
 */
namespace UniversalMigrator.Connectivity.CasePacer;

public class ExpenseEndpoint : QueryEndpoint<ExpenseJson>
{
	protected override String GetDefaultPath()
		=> "/CasePacer/api/Expense";
}
