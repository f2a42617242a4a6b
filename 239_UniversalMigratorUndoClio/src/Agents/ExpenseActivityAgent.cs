/*
 * Deletes migrated expense activities from Clio through the activities endpoint, limited to those
 * the injected Include_ExpenseActivity setting selects.
 */
namespace UniversalMigrator.Undo.Clio.Agents;

internal class ExpenseActivityAgent : Agent<ExpenseActivityPacket, long, Include_ExpenseActivity>
{
    public required Include_ExpenseActivity Include_ExpenseActivity { protected get; init; }

    protected override IQueryable<Frame<ExpenseActivityPacket>> ActionPlanBuilder_ApplyFilter(
        IQueryable<Frame<ExpenseActivityPacket>> DbSet)
    {
        // The base filter runs first, then WhereActivityIs narrows the plan by
        // Include_ExpenseActivity, so only frames it selects stay in the plan.
        return base.ActionPlanBuilder_ApplyFilter(DbSet).WhereActivityIs(Include_ExpenseActivity);
    }

    protected override async Task DeleteItemAsync(Frame<ExpenseActivityPacket> Input,
        ConcurrentInjectorAgent9Context Context, CachedApiClient ApiClient, long Id)
    {
        (await ApiClient.Activities.WithoutCaching.DeleteItem.WithId(Id).InvokeAsync().AsJsonOrExceptionAsync(true).DefaultAwait()).Ignore();
    }
}
