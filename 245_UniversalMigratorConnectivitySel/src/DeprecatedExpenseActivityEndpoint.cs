/*
 * An endpoint for DeprecatedExpenseActivityJson on ApiClient. It passes
 * "Deprecated_Expense_Activity" to EndpointBase as written, with no seltalio_pm__ prefix or __c
 * suffix.
 */
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.Seltalio.Json;

namespace UniversalMigrator.Connectivity.Seltalio;

public class DeprecatedExpenseActivityEndpoint
    : EndpointBase<DeprecatedExpenseActivityJson, ApiClient>
{
    public DeprecatedExpenseActivityEndpoint()
        : base("Deprecated_Expense_Activity")
    {

    }
}
