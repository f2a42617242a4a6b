/*
 * An endpoint for ExpenseActivityJson on ApiClient. Its only configuration is the name
 * seltalio_pm__Expense_Activity__c passed to EndpointBase.
 */
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.Seltalio.Json;

namespace UniversalMigrator.Connectivity.Seltalio;

public class ExpenseActivityEndpoint
    : EndpointBase<ExpenseActivityJson, ApiClient>
{
    public ExpenseActivityEndpoint()
        : base("seltalio_pm__Expense_Activity__c")
    {

    }
}
