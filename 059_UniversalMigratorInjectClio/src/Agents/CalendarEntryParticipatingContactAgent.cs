/*
 * Adds a contact as an attendee to a calendar entry that was already injected into Clio, by
 * updating that entry through the API. For each participation frame, it takes the stored ids of
 * the calendar entry and the contact, builds an attendee request with every notification switched
 * off, and sends it without caching. The action-plan filter keeps only frames whose participant is
 * a contact.
 */
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Data;
using CYNOVIA.Clio.Http.Data.Http;
using CYNOVIA.Clio.Http.Operations;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text.Json;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Lookups;
using UniversalMigrator.Inject.Clio.Exceptions;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Clio.Agents
{
	class CalendarEntryParticipatingContactAgent : Agent<CalendarEntryParticipatingEntityPacket, CalendarEntryJson, Include_CalendarEntryParticipatingContact>
	{
		public required Map_Id_To_Result<ContactPacket, long> Contacts { protected get; init; }
		public required Map_Id_To_Result<CalendarEntryPacket, string> CalendarEntries { protected get; init; }
		protected override async Task<CalendarEntryJson> InjectItemAsync(Frame<CalendarEntryParticipatingEntityPacket> Input, ConcurrentInjectorAgent9Context Context)
		{
			CalendarEntryJson? Result = null;
			// Both ids come from results recorded when the calendar entry and the contact were
			// injected, so those items must already be in storage before this frame runs.
			string CalendarEntryId = this.StorageAccess.GetOrThrow(Input, this.CalendarEntries, x => x.Final.CalendarEntry.Id, x => x.Final.CalendarEntry.Id);
			long ParticipantId = this.StorageAccess.GetOrThrow(Input, this.Contacts, x => x.Final.Participant.Id, x => x.Final.Participant.Id);
			CalendarEntryRequest addCalendarAttendeeRequest = new CalendarEntryRequest
			{
				Attendees = new List<CalendarAttendeeRequest>
				{
					new AddCalendarAttendeeRequest
					{
						// Every notification flag and Send_Email_Notification are false, so adding
						// the attendee sends nothing to the contact.
						Type = CalendarAttendeeType.Contact,
						Id = ParticipantId,
						Notification_Type_Selected_Value = NotificationTypes.None,
						Notification_Type_ClioForClients_IsEnabled = false,
						Notification_Type_ClioForCoCounsel_IsEnabled = false,
						Notification_Type_Email_IsEnabled = false,
						Notification_Type_Sms_IsEnabled = false,
					}
				},
				Send_Email_Notification = false,
			};
			CachedApiClient cachedApiClient = this.ApiClients.DefaultClient ?? throw new NoValidApiClientException();
			// A frame that already has a result id is not sent again, and null is returned for it.
			if (Input.Result.Id.IsBlank() && Result == null)
			{
				Result = await cachedApiClient.WithoutCaching.CalendarEntries
					.UpdateItem
					.WithId(CalendarEntryId)
					.ByData(addCalendarAttendeeRequest)
					.AsDataOrExceptionAsync()
					.DefaultAwait();
			}
			return Result;
		}
		protected override IQueryable<Frame<CalendarEntryParticipatingEntityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<CalendarEntryParticipatingEntityPacket>> DbSet)
		{
			var Temp1 = base.ActionPlanBuilder_ApplyFilter(DbSet);
			// The base filter still applies, and frames whose participant points at another table
			// are dropped, because the participant id is looked up only in Contacts.
			IQueryable<Frame<CalendarEntryParticipatingEntityPacket>> Temp2 = Temp1.Where(x => x.Final.Participant.Type == MigrationDbContextTables.ContactPacket);
			return Temp2;
		}
	}
}
