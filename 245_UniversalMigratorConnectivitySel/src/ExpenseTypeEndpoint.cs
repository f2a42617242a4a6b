/*
 * An endpoint for ExpenseTypeJson on ApiClient, which hands EndpointBase the name
 * seltalio_pm__Expense_Type__c and nothing more.
 */
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.Seltalio.Json;

namespace UniversalMigrator.Connectivity.Seltalio;

public class ExpenseTypeEndpoint
    : EndpointBase<ExpenseTypeJson, ApiClient>
{
    public ExpenseTypeEndpoint()
        : base("seltalio_pm__Expense_Type__c")
    {

    }
}
