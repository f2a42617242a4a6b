/*
 * Sends each calendar-entry participant record to the Dordelio API, attaching the participant to
 * its already-migrated calendar entry. The filter narrows the queued records to contact or user
 * participants according to two enabled flags. The inject step then looks up the calendar entry's
 * and participant's new ids in the maps of earlier results, builds a command and posts it.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Dordelio;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Dordelio.Agents
{
	class CalendarEntryParticipatingEntityAgent
		: Agent<CalendarEntryParticipatingEntityPacket,Include_Any>
	{
		public required Include_CalendarEntryParticipatingContact Include_CalendarEntryParticipatingContact
		{ protected get; init; }

		public required Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser
		{ protected get; init; }

		public required Map_Id_To_Result<UserPacket, string> Users
		{ protected get; init; }

		public required Map_Id_To_Result<ContactPacket, string> Contacts
		{ protected get; init; }

		public required Map_Id_To_Result<CalendarEntryPacket, string> CalendarEntries
		{ protected get; init; }

		protected override async Task<object?> InjectItemAsync(Frame<CalendarEntryParticipatingEntityPacket> Input, ConcurrentInjectorAgent9Context Context)
		{
			CalendarEntryParticipantJson? result = null;
			ApiClient? client = ApiClients.DefaultClient;

			// With no default API client configured, null is returned and nothing is sent.
			if (client == null)
				return result;

			// The source calendar entry id is looked up in CalendarEntries to get the id the entry
			// was given on injection.
			var calendarEntryId = StorageAccess.GetOrThrow(Input,
				CalendarEntries,
				x => x.Final.CalendarEntry.Id,
				x => x.Final.CalendarEntry.Id);

			string? participantId = default;
			string? attendeeType = default;

			// The participant's Type picks the map: users are looked up in Users and sent as
			// "Person", contacts in Contacts and sent as "Resource".
			if (Input.Final.Participant.Type == MigrationDbContextTables.UserPacket)
			{
				participantId = StorageAccess.GetOrThrow(Input,
					Users,
					x => ((PolymorphicId)x.Final.Participant).Id,
					x => ((PolymorphicId)x.Final.Participant).Id);

				attendeeType = "Person";
			}
			else if (Input.Final.Participant.Type == MigrationDbContextTables.ContactPacket)
			{
				participantId = StorageAccess.GetOrThrow(Input,
					Contacts,
					x => ((PolymorphicId)x.Final.Participant).Id,
					x => ((PolymorphicId)x.Final.Participant).Id);

				attendeeType = "Resource";
			}

			CalendarEntryParticipantCommand command = new CalendarEntryParticipantCommand
			{
				DordelioId = participantId,
				AttendeeType = attendeeType
			}.WithMeta(Input);

			// The participant is inserted under the calendar entry's resolved id, and the API's
			// reply becomes the item's result.
			result = await client
				.CalendarEntryParticipants(calendarEntryId)
				.InsertAsync(command);

			return result;
		}

		protected override IQueryable<Frame<CalendarEntryParticipatingEntityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<CalendarEntryParticipatingEntityPacket>> DbSet)
		{
			var Include_Contact = FlagOptions.IsEnabled(Include_CalendarEntryParticipatingContact);
			var Include_User = FlagOptions.IsEnabled(Include_CalendarEntryParticipatingUser);

			// The leading false lets each optional clause be joined with ||; a record passes only
			// if the flag for its participant type is enabled, so with both flags off nothing is
			// selected.
			return base.ActionPlanBuilder_ApplyFilter(DbSet)
				.Where(x =>
					false ||
					(Include_Contact && x.Final.Participant.Type == MigrationDbContextTables.ContactPacket) ||
					(Include_User && x.Final.Participant.Type == MigrationDbContextTables.UserPacket)
				);
		}
	}
}
