/*
 * Deletes migrated fee activities from Clio through the same activities endpoint as expenses, with
 * the plan limited by the injected Include_FeeActivity setting.
 */
namespace UniversalMigrator.Undo.Clio.Agents;

internal class FeeActivityAgent : Agent<FeeActivityPacket, long, Include_FeeActivity>
{
    public required Include_FeeActivity Include_FeeActivity { protected get; init; }

    protected override IQueryable<Frame<FeeActivityPacket>> ActionPlanBuilder_ApplyFilter(
        IQueryable<Frame<FeeActivityPacket>> DbSet)
    {
        // Appends the WhereActivityIs filter to the base plan, keeping only frames the
        // Include_FeeActivity value selects.
        return base.ActionPlanBuilder_ApplyFilter(DbSet).WhereActivityIs(Include_FeeActivity);
    }

    protected override async Task DeleteItemAsync(Frame<FeeActivityPacket> Input,
        ConcurrentInjectorAgent9Context Context, CachedApiClient ApiClient, long Id)
    {
        (await ApiClient.Activities.WithoutCaching.DeleteItem.WithId(Id).InvokeAsync().AsJsonOrExceptionAsync(true).DefaultAwait()).Ignore();
    }
}
