/*
 * Processes only users whose status is archived. It reuses UserAgentBase as a whole and narrows
 * the base filter with WhereStatusIsArchived.
 */
using System.Linq.Expressions;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.NetDocuments;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.NetDocuments.Agents;
internal class UserAgent_Archived
	: UserAgentBase
{
	protected override IQueryable<Frame<UserPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<UserPacket>> DbSet)
	{
		return base.ActionPlanBuilder_ApplyFilter(DbSet).WhereStatusIsArchived();
	}
}
