/*
 * Runs the shared user logic on packets that pass WhereStatusIsArchived. The base class marks a
 * newly created user inactive when its Status is Archived.
 */
#nullable enable
using Box.Sdk.Gen.Schemas;

namespace UniversalMigrator.Inject.Box.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Common.Box.Agents;
using UniversalMigrator.Storage;

internal class UserAgent_Archived : UserAgentBase
{
	protected override IQueryable<Frame<UserPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<UserPacket>> DbSet) => base.ActionPlanBuilder_ApplyFilter(DbSet).WhereStatusIsArchived();
}
