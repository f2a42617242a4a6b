/*
 * Tags already-migrated expense entries with codes carried by their activity tags. The filter
 * keeps only frames whose related entity is of an enabled type. For each kept frame, the item step
 * reads two prior results from storage: the migrated expense entry id and the activity tag result.
 * It copies the tag's UTBMS code into an expense update request and sends that update through the
 * API client.
 */
using System.Linq.Expressions;
using System.Text.Json;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.SimpleLaw;
using UniversalMigrator.Connectivity.SimpleLaw;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
using static UniversalMigrator.Inject.SimpleLaw.DataUtilities;

namespace UniversalMigrator.Inject.SimpleLaw.Agents;

internal class ActivityTagRelatedExpenseActivityAgent
	: Agent<ActivityTagRelatedEntityPacket, Include_Any, object?>
{

	public required Include_ActivityTagRelatedExpenseActivity Include_ActivityTagRelatedExpenseActivity
	{ protected get; init; }
	public required Map_Id_To_Result<ActivityTagPacket, ActivityTagResult> ActivityTags { protected get; init; }
	public required Map_Id_To_Result<ExpenseActivityPacket, string> ExpenseEntries { protected get; init; }

	protected override IQueryable<Frame<ActivityTagRelatedEntityPacket>>
		ActionPlanBuilder_ApplyFilter(IQueryable<Frame<ActivityTagRelatedEntityPacket>> DbSet)
	{
		// Holds at most one type; if the chosen entry is blank, WhereIsNotBlank drops it and the
		// filter then matches no frame.
		var Types = new[]
		{
			Include_ActivityTagRelatedExpenseActivity.IsEnabled()
				? MigrationDbContextTables.ExpenseActivityPacket
				: MigrationDataPacket_Default,
		}
			.WhereIsNotBlank()
			.ToList();
		// Applies the base agent's filter first, then narrows it by related-entity type.
		return base.ActionPlanBuilder_ApplyFilter(DbSet)
			.Where(x => Types.Contains(x.Final.RelatedTo.Type));
	}

	protected override async Task<object?> InjectItemAsync(
		Frame<ActivityTagRelatedEntityPacket> Input,
		ConcurrentInjectorAgent9Context Context,
		ApiClient ApiClient)
	{
		var Final = new ExpenseActivityRequestJson();
		// GetOrThrow makes a missing stored result stop this item instead of sending an update for
		// it.
		var ExpenseEntryId = this.StorageAccess
			.GetOrThrow(Input, ExpenseEntries, x => x.Final.RelatedTo.Id);
		var ActivitTag = this.StorageAccess
			.GetOrThrow(Input, ActivityTags, x => x.Final.ActivityTag.Id);
		if (ActivitTag.UtbmsTaskCodeId is not null)
		{
			throw new NotImplementedException();
		}
		// Without a UTBMS code, Final stays a default request and is still sent.
		if (ActivitTag.UtbmsCodeId is { } UtbmsCodeId)
		{
			Final = Final with
			{
				ExpenseUtbmsCodeId = UtbmsCodeId,
			};
		}
		var FinalDataRequest = Final.AsDataReqest();
		// The API response becomes this item's result.
		var Response = await ApiClient.ExpenseActivity
			.UpdateAsync(ExpenseEntryId, FinalDataRequest)
			.DefaultAwait();
		return Response;
	}
}
