/*
 * Injects only active users by narrowing the base agent's filtered frames with the active-status
 * filter.
 */
using UniversalMigrator.Storage;
namespace UniversalMigrator.Inject.Lawmatics.Agents;
internal class UserAgent_Active : UserAgentBase
{
    protected override IQueryable<Frame<UserPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<UserPacket>> DbSet)
    {
        var x = base.ActionPlanBuilder_ApplyFilter(DbSet);
        return FrameFiltering.WhereStatusIsActive(x);
    }
}
