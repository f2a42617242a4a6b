/*
 * Gives the ExpenseTypeJson query endpoint its default path under /CasePacer/api.
 */
namespace UniversalMigrator.Connectivity.CasePacer;

public class ExpenseTypeEndpoint : QueryEndpoint<ExpenseTypeJson>
{
	protected override String GetDefaultPath()
		=> "/CasePacer/api/ExpenseType";
}
