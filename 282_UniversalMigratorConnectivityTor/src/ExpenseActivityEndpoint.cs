/*
 * Binds the expense activity table to ExpenseActivityJson rows read through the shared ApiClient.
 */
using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Connectivity.Tornedex;

public class ExpenseActivityEndpoint
	: TableEndpointBase<ExpenseActivityJson, ApiClient>
{
	public ExpenseActivityEndpoint()
		: base(EndpointTables.ExpenseActivity)
	{
	}
}
