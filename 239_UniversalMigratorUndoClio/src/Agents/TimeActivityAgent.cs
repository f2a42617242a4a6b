/*
 * Deletes time activities from the target by id, limited to the activity kinds selected by the
 * injected include setting.
 */
using CYNOVIA.Clio.Caching;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Undo.Clio.Agents;

internal class TimeActivityAgent : Agent<TimeActivityPacket, long, Include_TimeActivity>
{
	/// <summary>
	/// Required at initialization because the filter below reads it.
	/// </summary>
	public required Include_TimeActivity Include_TimeActivity { protected get; init; }
	/// <summary>
	/// Adds WhereActivityIs on top of the base filter, so only frames matching this include setting
	/// enter the plan.
	/// </summary>
	protected override IQueryable<Frame<TimeActivityPacket>> ActionPlanBuilder_ApplyFilter(
		IQueryable<Frame<TimeActivityPacket>> DbSet)
		=> base.ActionPlanBuilder_ApplyFilter(DbSet)
			.WhereActivityIs(Include_TimeActivity);

	protected override async Task DeleteItemAsync(Frame<TimeActivityPacket> Input, ConcurrentInjectorAgent9Context Context,
		CachedApiClient ApiClient, long Id)
		=> (await ApiClient.Activities.WithoutCaching.DeleteItem.WithId(Id).InvokeAsync().AsJsonOrExceptionAsync()).Ignore();
}
