/*
 * Links migrated calendar entries to migrated matters. It keeps only rows whose related entity is
 * a matter. For each row it looks up the calendar entry's new id and the matter's new id in two
 * maps, then updates the remote event so its WhatId points at the matter. Both maps must be
 * supplied when the agent is created.
 */
using System.Linq.Expressions;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Seltalio.Json;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
using static UniversalMigrator.Storage.MigrationDbContextTables;

namespace UniversalMigrator.Inject.Seltalio.Agents
{
	class CalendarEntryRelatedMatterAgent : Agent<CalendarEntryRelatedEntityPacket, EventJson, Include_CalendarEntryRelatedMatter>
	{
		protected override async Task<UniversalMigrator.Connectivity.Seltalio.Json.EventJson> InjectItemAsync(Frame<CalendarEntryRelatedEntityPacket> Input,
			ConcurrentInjectorAgent9Context Context)
		{
			// With no API client available for this frame, the item yields null and no update is
			// sent.
			if (ApiClients.BestOrAny([Input]) is not { } ApiClient) return null;
			var CalendarEntryId = StorageAccess
				.GetOrThrow(Input, CalendarEntries, static x => x.Final.CalendarEntry.Id, x => x.Final.CalendarEntry.Id);
			var MatterId = StorageAccess
				.GetOrThrow(Input, Matters, static x => x.Final.RelatedTo.Id, x => x.Final.RelatedTo.Id);
			// Only WhatId is set on the command sent to UpdateFullAsync.
			var Command = new UniversalMigrator.Connectivity.Seltalio.Json.EventCommand { WhatId = MatterId };
			return await ApiClient.Event.UpdateFullAsync(CalendarEntryId, Command).DefaultAwait();
		}
		public required Map_Id_To_Result<CalendarEntryPacket, string> CalendarEntries
		{
			protected get;
			init;
		}
		public required Map_Id_To_Result<MatterPacket, string> Matters
		{
			protected get;
			init;
		}
		protected override IQueryable<Frame<CalendarEntryRelatedEntityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<CalendarEntryRelatedEntityPacket>> DbSet)
		{
			var BaseSet = base.ActionPlanBuilder_ApplyFilter(DbSet);
			var Parameter = Expression.Parameter(typeof(Frame<CalendarEntryRelatedEntityPacket>));
			// Builds the predicate x => x.Final.RelatedTo.Type ==
			// MigrationDbContextTables.MatterPacket, reading MatterPacket as a static member.
			var NewPredicate = Expression.Lambda<Func<Frame<CalendarEntryRelatedEntityPacket>, bool>>(
				Expression.Equal(
				Expression.Property(Expression.Property(Expression.Property(Parameter,
				nameof(Frame<CalendarEntryRelatedEntityPacket>.Final)), nameof(Storage.CalendarEntryRelatedEntityPacket.RelatedTo)), nameof(PolymorphicId.Type)),
				Expression.Property(null, typeof(MigrationDbContextTables), nameof(MigrationDbContextTables.MatterPacket))
				), Parameter);
			// Applied after the base filter, so a row must pass both conditions.
			return BaseSet.Where(NewPredicate);
		}
	}
}
