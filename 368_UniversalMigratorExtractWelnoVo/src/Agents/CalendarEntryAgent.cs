/*
 * Turns one legacy calendar entry into a stream of migration packets: the entry itself, its
 * category link, its user as a participant, a court custom field value, a related matter link and
 * a participating client contact. Each packet is yielded only when its own include toggle is
 * enabled, so the toggles can be switched independently. The category and court are looked up
 * once, before any packet is built, and several packets share them. The client cache is read only
 * for the contact participant. Every packet is keyed off the same converted calendar entry id.
 */
using System.Collections.Frozen;
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.WelnoVo.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.WelnoVo.Agents;

internal class CalendarEntryAgent : Agent<CalendarEntry, Include_Any>
{
	/// <summary>
	/// Each include toggle and cache must be set at initialisation. Only this class and derived
	/// classes can read them, and none can be reassigned after construction.
	/// </summary>
	public required Include_CalendarEntry Include_CalendarEntry
	{
		protected get;
		init;
	}

	public required Include_CalendarEntryCategoryParticipatingCalendarEntry Include_CalendarEntryCategoryParticipatingCalendarEntry
	{
		protected get;
		init;
	}

	public required Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser
	{
		protected get;
		init;
	}

	public required Include_CalendarEntryCustomFieldValue Include_CalendarEntryCustomFieldValue
	{
		protected get;
		init;
	}

	public required Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter
	{
		protected get;
		init;
	}

	public required Include_CalendarEntryParticipatingContact Include_CalendarEntryParticipatingContact
	{
		protected get;
		init;
	}

	public required CalendarCategoryCache Categories
	{
		protected get;
		init;
	}

	public required CourtCache Courts
	{
		protected get;
		init;
	}

	public required ClientCache Clients
	{
		protected get;
		init;
	}

	protected override async IAsyncEnumerable<object> ConvertItemAsync(CalendarEntry Input, QueryExtractorInputContext InputContext)
	{
		string calendarEntryId = GetCalendarEntryId(Input.Id);
		// The calendar entry table name is the participant type for the category link. It is also
		// the parent type of the custom field value.
		string participantType = MigrationDbContextTables.CalendarEntryPacket;
		// Both lookups take the first match or null, so later steps must handle a missing category
		// or court.
		CalendarCategory? category = Categories.ByIds[Input.Category_Id].FirstOrDefault();
		Court? court = Courts.ByIds[Input.Court_Id].FirstOrDefault();
		if (Include_CalendarEntry.IsEnabled())
		{
			Frame<CalendarEntryPacket> entry = new();
			{
				entry.Original.Id = calendarEntryId;
				entry.Original.Description = TextMember.FromText(category?.Subject);
				// A missing court falls back to an empty court code, which is combined with the
				// room number to form the location.
				entry.Original.Location = MatterPacket.Create_DisplayNumber(court?.Custom_Contact_Court_Code ?? "", Input.RoomNumber);
				// Only the start date is set, and it is given the configured target time zone.
				entry.Original.Date.From = Input.Date_From.WithTimeZone(TargetTimeZone.Value);
				entry.Original.Created.By = PolymorphicIds.FromUser(GetUserId(Input.User_Id));
				yield return entry.Create();
			}
		}

		if (Include_CalendarEntryCategoryParticipatingCalendarEntry.IsEnabled())
		{
			Frame<CalendarEntryCategoryParticipatingEntityPacket> assignment = new();
			assignment.Original.Id = calendarEntryId;
			assignment.Original.CalendarEntryCategory.Id = GetCalendarCategoryId(Input.Category_Id);
			assignment.Original.Participant.Type = participantType;
			assignment.Original.Participant.Id = calendarEntryId;
			yield return assignment.CreateIfValid();
		}

		if (Include_CalendarEntryParticipatingUser.IsEnabled())
		{
			Frame<CalendarEntryParticipatingEntityPacket> assignment = new();
			assignment.Original.Id = calendarEntryId;
			assignment.Original.CalendarEntry.Id = calendarEntryId;
			assignment.Original.Participant.Type = MigrationDbContextTables.UserPacket;
			assignment.Original.Participant.Id = GetUserId(Input.User_Id);
			yield return assignment.CreateIfValid();
		}

		if (Include_CalendarEntryCustomFieldValue.IsEnabled())
		{
			string triggerCustomFieldDefinitionId = GetStaticCustomFieldIdId(participantType, CustomFieldDefinitionPacketNames.Court);
			string courtId = GetContactId(court?.ContactId ?? "");

			Frame<CustomFieldValuePacket> customFieldValue = new();
			customFieldValue.Original.Id = calendarEntryId;
			customFieldValue.Original.Value = courtId;
			customFieldValue.Original.Parent = PolymorphicIds.From(calendarEntryId, participantType);
			customFieldValue.Original.CustomFieldDefinition.Id = triggerCustomFieldDefinitionId;
			yield return customFieldValue.CreateIfValid();
		}

		if (Include_CalendarEntryRelatedMatter.IsEnabled())
		{
			// Prefixing with the matter table name keeps this id distinct from the packets that
			// reuse the plain calendar entry id.
			string id = Frame.PrefixId(calendarEntryId, MigrationDbContextTables.MatterPacket);
			string matterId = GetMatterId(Input.Matter_Id);
			string matterType = MigrationDbContextTables.MatterPacket;

			Frame<CalendarEntryRelatedEntityPacket> relatedTo = new();
			relatedTo.Original.Id = id;
			relatedTo.Original.CalendarEntry.Id = calendarEntryId;
			relatedTo.Original.RelatedTo = PolymorphicIds.From(matterId, matterType);
			yield return relatedTo.CreateIfValid();
		}

		if (Include_CalendarEntryParticipatingContact.IsEnabled())
		{
			// The contact participant has the same packet type as the user participant, which uses
			// the plain id. The contact table prefix keeps the two ids apart.
			string id = Frame.PrefixId(calendarEntryId, MigrationDbContextTables.ContactPacket);
			Frame<CalendarEntryParticipatingEntityPacket> participatingEntity = new();
			participatingEntity.Original.Id = id;
			participatingEntity.Original.CalendarEntry.Id = calendarEntryId;
			participatingEntity.Original.Participant.Type = MigrationDbContextTables.ContactPacket;
			participatingEntity.Original.Participant.Id = GetContactId_ByClientId(Clients, Input.Client_Id);
			yield return participatingEntity.CreateIfValid();
		}
	}
}
