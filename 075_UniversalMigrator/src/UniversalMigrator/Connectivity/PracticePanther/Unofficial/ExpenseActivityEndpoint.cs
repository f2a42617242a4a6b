/*
 * Lists expense activities by pointing the inherited JSON endpoint at the shard's expense activity
 * list path.
 */
namespace UniversalMigrator.Connectivity.PracticePanther.Unofficial;

public class ExpenseActivityEndpoint : JsonEndpoint<ExpenseActivityListJson>
{
    public ExpenseActivityEndpoint(ApiClient ApiClient)
        : base(ApiClient,ApiClient.Shard.ActivityExpenseListApi)
    {
    }
}
