/*
 * Links migrated calendar entries to their parent contact or matter on the target system. The
 * filter keeps only frames whose related-entity type has its include switch enabled. For each
 * remaining frame, the agent looks up the already-migrated calendar entry and parent ids in the
 * id-to-result maps. It then sends an update that sets the parent on that calendar entry. Those
 * maps must already hold results from the calendar entry, contact and matter runs, because every
 * lookup goes through GetOrThrow.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

using UniversalMigrator.Common.SimpleLaw.Agents;
using UniversalMigrator.Connectivity.SimpleLaw;

namespace UniversalMigrator.Inject.SimpleLaw.Agents
{
    class CalendarEntryRelatedEntityAgent
		: Agent<CalendarEntryRelatedEntityPacket, Include_Any, object>
    {
		public
			required
			Include_CalendarEntryRelatedContact Include_CalendarEntryRelatedContact
		{
			protected get; init;
		}

		public
			required
			Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter
		{
			protected get; init;
		}

		public
			required
			Map_Id_To_Result<CalendarEntryPacket, string> CalendarEntrys
		{
			protected get; init;
		}

		public
			required
			Map_Id_To_Result<MatterPacket, string> Matters
		{
			protected get; init;
		}
		public
			required
			Map_Id_To_Result<ContactPacket, string> Contacts
		{
			protected get; init;
		}

		protected override IQueryable<Frame<CalendarEntryRelatedEntityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<CalendarEntryRelatedEntityPacket>> DbSet)
		{
			// A disabled switch contributes null, which WhereIsNotBlank drops. With both switches
			// disabled the list is empty, and Contains then rejects every frame.
			var Types
				= 
				new string[] {
					Include_CalendarEntryRelatedContact.IsEnabled() ? MigrationDbContextTables.ContactPacket : null,
					Include_CalendarEntryRelatedMatter.IsEnabled() ? MigrationDbContextTables.MatterPacket : null,
				}.WhereIsNotBlank().ToList();

			return 
				base
				.ActionPlanBuilder_ApplyFilter(DbSet)
				.Where(x=>Types.Contains(x.Final.RelatedTo.Type));
		}

		protected override
			async
			Task<object>
			InjectItemAsync(
				Frame<CalendarEntryRelatedEntityPacket> Input, 
				ConcurrentInjectorAgent9Context Context, 
				ApiClient ApiClient)
		{
			object ret = null;

			var Request = new CalendarEntryRequestJson();

			// Id is the target id recorded for the source calendar entry, so the request below
			// updates that existing record rather than creating one.
			var Id = StorageAccess.GetOrThrow(Input, CalendarEntrys, x => x.Final.CalendarEntry.Id, x => x.Final.CalendarEntry.Id);

			// The filter admits only contact and matter types, so for filtered frames one of these
			// two branches sets ParentId and ParentType.
			if (Input.Final.RelatedTo.Type == MigrationDbContextTables.ContactPacket)
			{
				var ParentId = StorageAccess.GetOrThrow(Input, Contacts, x => x.Final.RelatedTo.Id, x => x.Final.RelatedTo.Id);
				Request = Request with
				{
					ParentId = ParentId,
					ParentType = "contact",
				};
			}
			else if (Input.Final.RelatedTo.Type == MigrationDbContextTables.MatterPacket)
			{
				var ParentId = StorageAccess.GetOrThrow(Input, Matters, x => x.Final.RelatedTo.Id, x => x.Final.RelatedTo.Id);
				Request = Request with
				{
					ParentId = ParentId,
					ParentType = "matter",
				};
			}

			var Data = RequestJsons.AsDataReqest(Request);

			if (ret == null) ret = await ApiClient.CalendarEntry.UpdateAsync(Id, Data);

			return ret;
		}

	}
}
