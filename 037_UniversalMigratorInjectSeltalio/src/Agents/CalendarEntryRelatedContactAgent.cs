/*
 * Links calendar entries to related contacts in Seltalio by setting the event's WhatId. The filter
 * keeps only contact-typed relations. InjectItemAsync then looks up the event id and contact id in
 * the CalendarEntries and Contacts maps and sends an update to that event, returning the resulting
 * EventJson.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Lookups;
using UniversalMigrator.Connectivity.Seltalio;
using UniversalMigrator.Connectivity.Seltalio.Json;
using UniversalMigrator.Connectivity.SalesForceBase.Json;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Seltalio.Agents;

internal class CalendarEntryRelatedContactAgent : Agent<CalendarEntryRelatedEntityPacket, EventJson, Include_CalendarEntryRelatedContact>
{
	public required Map_Id_To_Result<CalendarEntryPacket, string> CalendarEntries { protected get; init; }
	public required Map_Id_To_Result<ContactPacket, string> Contacts { protected get; init; }

	protected override async Task<EventJson> InjectItemAsync
	(Frame<CalendarEntryRelatedEntityPacket> Input, ConcurrentInjectorAgent9Context Context)
	{
		var apiClient = ApiClients.BestOrAny(Input);
		// Without an API client for this frame, the item yields default (null) and no update is
		// sent.
		if (apiClient is null)
		{
			return default!;
		}

		var eventId = StorageAccess.GetOrThrow(Input, CalendarEntries, x => x.Final.CalendarEntry.Id);
		var whatId = StorageAccess.GetOrThrow(Input, Contacts, x => x.Final.RelatedTo.Id);

		var command = new EventCommand
		{
			WhatId = whatId
		};

		// The target event is addressed by the mapped calendar-entry id, not Input.Result.Id, and
		// the command sets only WhatId.
		var result = await apiClient.Event.UpdateFullAsync(eventId, command);

		return result;
	}

	protected override IQueryable<Frame<CalendarEntryRelatedEntityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<CalendarEntryRelatedEntityPacket>> DbSet)
	{
		var query = base.ActionPlanBuilder_ApplyFilter(DbSet);


		// Only relations of type ContactPacket pass, which matches the Contacts map used to
		// resolve WhatId.
		return query
			.Where(x => x.Final.RelatedTo.Type == MigrationDbContextTables.ContactPacket);
	}
}
