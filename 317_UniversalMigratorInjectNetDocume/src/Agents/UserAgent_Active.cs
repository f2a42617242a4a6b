/*
 * Uses the inherited user injection for packets with active status only, by narrowing the base
 * action-plan query.
 */
using UniversalMigrator.Connectivity.NetDocuments;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.NetDocuments.Agents;

internal class UserAgent_Active : UserAgentBase
{
    protected override IQueryable<Frame<UserPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<UserPacket>> DbSet)
    {
        return (base.ActionPlanBuilder_ApplyFilter(DbSet))
            .WhereStatusIsActive();
    }
}
