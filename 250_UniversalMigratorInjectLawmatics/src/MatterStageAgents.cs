using UniversalMigrator.Storage;
namespace UniversalMigrator.Inject.Lawmatics.Agents;

/// <summary>
/// Maps the top-level matter stages, those without a parent stage; the child agent runs after it,
/// so a child finds its parent's status among the results.
/// </summary>
internal class MatterStageAgent_Parent : MatterStageAgentBase
{
    protected override IQueryable<Frame<MatterStagePacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<MatterStagePacket>> DbSet)
        => base.ActionPlanBuilder_ApplyFilter(DbSet).Where(x => x.Final.ParentMatterStage.Id == null || x.Final.ParentMatterStage.Id == "");
}

/// <summary>
/// Maps the matter stages that have a parent stage, within the status of that parent.
/// </summary>
internal class MatterStageAgent_Child : MatterStageAgentBase
{
    protected override IQueryable<Frame<MatterStagePacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<MatterStagePacket>> DbSet)
        => base.ActionPlanBuilder_ApplyFilter(DbSet).Where(x => x.Final.ParentMatterStage.Id != null && x.Final.ParentMatterStage.Id != "");
}
