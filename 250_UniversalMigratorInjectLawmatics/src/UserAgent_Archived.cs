/*
 * Injects only archived users by narrowing the base agent's filtered frames with the
 * archived-status filter.
 */
using UniversalMigrator.Storage;
namespace UniversalMigrator.Inject.Lawmatics.Agents;
internal class UserAgent_Archived : UserAgentBase
{
    protected override IQueryable<Frame<UserPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<UserPacket>> DbSet)
    {
        var x = base.ActionPlanBuilder_ApplyFilter(DbSet);
        return FrameFiltering.WhereStatusIsArchived(x);
    }
}
