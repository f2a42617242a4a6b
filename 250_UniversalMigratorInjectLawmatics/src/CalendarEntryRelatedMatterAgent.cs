/*
 * Re-links already-injected Lawmatics events to their matters. The action plan keeps only
 * related-entity frames whose target is a matter packet. For each frame, the calendar entry and
 * the matter are resolved through the two id maps filled by earlier injections, and the event is
 * then updated to point at that matter.
 */
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Lawmatics;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Lawmatics.Agents;

internal class CalendarEntryRelatedMatterAgent : Agent<global::UniversalMigrator.Storage.CalendarEntryRelatedEntityPacket, Include_CalendarEntryRelatedMatter, JsonBase>
{
	/// <summary>
	/// Both maps are read only through GetOrThrow in InjectItemAsync, keyed from the frame's
	/// calendar entry and related entity.
	/// </summary>
	public required Map_Id_To_Result<CalendarEntryPacket, string> CalendarEntries { protected get; init; }
	public required Map_Id_To_Result<MatterPacket, string> Matters { protected get; init; }

	protected override async Task<JsonBase> InjectItemAsync(Frame<global::UniversalMigrator.Storage.CalendarEntryRelatedEntityPacket> Input, ConcurrentInjectorAgent9Context Context, AgentContext AgentContext)
	{
		var id = StorageAccess.GetOrThrow<global::UniversalMigrator.Storage.CalendarEntryRelatedEntityPacket, global::UniversalMigrator.Storage.CalendarEntryPacket, string>(Input, CalendarEntries, performedBy => performedBy.Final.CalendarEntry.Id);
		var relatedToId = StorageAccess.GetOrThrow<global::UniversalMigrator.Storage.CalendarEntryRelatedEntityPacket, global::UniversalMigrator.Storage.MatterPacket, string>(Input, Matters, p => p.Final.RelatedTo.Id);
		// The command carries only the link fields: the resolved matter id, typed as a matter.
		var command = new EventCommand { Eventable_Id = relatedToId, Eventable_Type = JsonType.Matter };

		var result = await AgentContext.ApiClient.Event.UpdateItemAsync(id, command).DefaultAwait();
		return result;
	}

	protected override IQueryable<Frame<global::UniversalMigrator.Storage.CalendarEntryRelatedEntityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<global::UniversalMigrator.Storage.CalendarEntryRelatedEntityPacket>> DbSet)
	{
		DbSet = base.ActionPlanBuilder_ApplyFilter(DbSet);
		// The base filter runs first, so this narrowing adds to it; frames related to other entity
		// types are skipped here.
		return DbSet.Where(x => x.Final.RelatedTo.Type == MigrationDbContextTables.MatterPacket);
	}
}
