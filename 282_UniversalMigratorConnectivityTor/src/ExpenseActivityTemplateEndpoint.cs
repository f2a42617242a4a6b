/*
 * Binds ExpenseActivityTemplateJson records to the ExpenseActivityTemplate table through the
 * shared table endpoint base, typed on ApiClient.
 */
using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Connectivity.Tornedex;

/// <summary>
/// ExpenseActivityTemplate
/// </summary>
public class ExpenseActivityTemplateEndpoint : TableEndpointBase<ExpenseActivityTemplateJson, ApiClient>
{
    public ExpenseActivityTemplateEndpoint() : base(EndpointTables.ExpenseActivityTemplate)
    {
    
    }
}
