/*
 * Runs the shared user find-or-create logic only on packets that pass WhereStatusIsActive, applied
 * on top of the base filter.
 */
#nullable enable
using Box.Sdk.Gen.Schemas;

namespace UniversalMigrator.Inject.Box.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Common.Box.Agents;
using UniversalMigrator.Storage;

internal class UserAgent_Active : UserAgentBase
{
	protected override IQueryable<Frame<UserPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<UserPacket>> DbSet) => base.ActionPlanBuilder_ApplyFilter(DbSet).WhereStatusIsActive();
}
