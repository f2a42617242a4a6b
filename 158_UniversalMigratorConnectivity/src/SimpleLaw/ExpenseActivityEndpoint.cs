using System.Collections.Generic;

namespace UniversalMigrator.Connectivity.SimpleLaw;
/// <summary>
/// Expense activities, addressed under the "expenseActivities" path.
/// </summary>
public class ExpenseActivityEndpoint
: Endpoint<string, ExpenseActivityJson>
{
protected override IEnumerable<string> EndpointFragment() => ["expenseActivities"];
}
