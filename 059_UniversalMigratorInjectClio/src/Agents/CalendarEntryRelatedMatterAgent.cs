/*
 * Links migrated calendar entries to migrated matters in Clio. Frames are first narrowed to those
 * whose related entity is a matter. For each one, the calendar entry and matter packet ids are
 * looked up in the two maps, and the entry is updated with a request that sets only its matter id,
 * returning the updated entry JSON.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Data;
using System.Linq.Expressions;
using System.Text.Json;
using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Lookups;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Clio.Agents;

internal class CalendarEntryRelatedMatterAgent : Agent<CalendarEntryRelatedEntityPacket, CalendarEntryJson, Include_CalendarEntryRelatedMatter>
{
	public required Map_Id_To_Result<CalendarEntryPacket, string> CalendarEntries { protected get; init; }
	public required Map_Id_To_Result<MatterPacket, long> Matters { protected get; init; }

	protected override async Task<CalendarEntryJson> InjectItemAsync(Frame<CalendarEntryRelatedEntityPacket> Input, ConcurrentInjectorAgent9Context Context)
	{
		var CalendarEntry_Id = StorageAccess.GetOrThrow(Input, CalendarEntries, //
			x => x.Final.CalendarEntry.Id, x => x.Final.CalendarEntry.Id);

		var RelatedTo_Id = StorageAccess.GetOrThrow(Input, Matters, //
			x => x.Final.RelatedTo.Id, x => x.Final.RelatedTo.Id);

		var Request = new CalendarEntryRequest
		{
			Matter_Id = RelatedTo_Id,
		};

		var ApiClient = this.ApiClients.DefaultClient ?? throw new NoValidApiClientException();

		var Result = await ApiClient.WithoutCaching.CalendarEntries.UpdateItem.WithId(CalendarEntry_Id).ByData(Request).AsDataOrExceptionAsync();

		return Result;
	}

	protected override IQueryable<Frame<CalendarEntryRelatedEntityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<CalendarEntryRelatedEntityPacket>> DbSet)
	{
		var Result = base.ActionPlanBuilder_ApplyFilter(DbSet);

		// Without this filter, frames related to other entity types would reach InjectItemAsync
		// and have their ids looked up in the matter map.
		Result = Result.Where(x => x.Final.RelatedTo.Type == MigrationDbContextTables.MatterPacket);

		return Result;
	}
}
