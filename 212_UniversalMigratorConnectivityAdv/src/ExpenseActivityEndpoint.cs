/*
 * Endpoint for ExpenseActivityJson records, passing EndpointTables.ExpenseActivity to EndpointBase
 * as the table it works against.
 */
using UniversalMigrator.Connectivity.Advologix.Json;
using UniversalMigrator.Connectivity.SalesForceBase;

namespace UniversalMigrator.Connectivity.Advologix;

public class ExpenseActivityEndpoint : EndpointBase<ExpenseActivityJson, ApiClient>
{
    public ExpenseActivityEndpoint() : base(EndpointTables.ExpenseActivity)
    {
    }
}
