/*
 * Converts each legacy calendar entry into migration packets: the entry itself, a category link,
 * up to four participant links and up to two related-entity links. Each kind of packet has its own
 * include switch, so turning one off drops only that kind. Every packet refers back to the same
 * InputId, which ties the links to the entry packet.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.BelriNix.Legacy;
using UniversalMigrator.Storage;
using ObjectType = UniversalMigrator.Extract.BelriNix.Legacy.ObjectType;

namespace UniversalMigrator.Extract.BelriNix.Agents;

internal class CalendarEntryAgent : Agent<CalendarEntry, Include_Any>
{
	required public Include_CalendarEntry Include_CalendarEntry { protected get; init; }
	required public Include_CalendarEntryCategoryParticipatingCalendarEntry Include_CalendarEntryCategoryParticipatingCalendarEntry { protected get; init; }
	required public Include_CalendarEntryParticipatingContact Include_CalendarEntryParticipatingContact { protected get; init; }
	required public Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { protected get; init; }
	required public Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { protected get; init; }
	required public NoteCache Notes { protected get; init; }
	required public PicklistItemCache Locations { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(CalendarEntry Input, QueryExtractorInputContext InputContext)
	{
		// A missing legacy Id is replaced once here, because every packet below must reference
		// this same value.
		var InputId = Input.Id ?? NewId();
		if (Include_CalendarEntry.IsEnabled())
		{
			// The entry's own description and the description of the note found by
			// DescriptionNoteId are both kept. Blank parts, or a note that isn't found, are
			// dropped before joining.
			var Description = new[]
			{
				Input.Description,
				Notes.ById.TryGetValue(Input.DescriptionNoteId)?.Description,
			}.WhereIsNotBlank().JoinLine(1);
			// The free-text location and the subject of the matching location picklist item are
			// combined, with blanks dropped the same way.
			var Location = new[]
			{
				Input.Location,
				Locations.ById.TryGetValue(Input.CalendarEntryLocationId)?.Subject,
			}.WhereIsNotBlank().JoinLine(1);
			// Till is From plus Duration, so 09:00 plus 1:30 gives 10:30. When From is null, Till
			// stays null. Unlike the link packets, this packet is built with Create, not
			// CreateIfValid.
			yield return new Frame<CalendarEntryPacket>
			{
				Original =
				{
					Status = GetPacketStatus(Input.Status), Id = InputId, Subject = Input.Subject,
					Description = TextMember.FromText(Description), Location = Location,
					Date =
					{
						From = Input.Date_From, Till = Input.Date_From?.Add(Input.Duration),
					},
					IsPrivate = Input.IsPrivate,
					Updated = {At = Input.Updated_At, By = PolymorphicIds.FromUser(Input.Updated_By)},
				}
			}.Create();
		}
		if (Include_CalendarEntryCategoryParticipatingCalendarEntry.IsEnabled())
		{
			// The category link reuses the entry id, and its participant is the entry packet
			// itself. CreateIfValid decides whether the link is emitted.
			yield return new Frame<CalendarEntryCategoryParticipatingEntityPacket>
			{
				Original =
				{
					Id = InputId, CalendarEntryCategory = {Id = Input.CalendarEntryCategoryId},
					Participant = {Type = MigrationDbContextTables.CalendarEntryPacket, Id = InputId}
				}
			}.CreateIfValid();
		}

		// There are four participant slots: one user and three contact roles. The contact switch
		// turns on all three roles together.
		foreach (var (Enabled, PID, Id, ContactType) in new[]
		         {
			         (Include_CalendarEntryParticipatingUser.IsEnabled(),
				         PID_CalendarEntryParticipatingEntityPacket_Participant_User,
				         Input.UserId,
				         MigrationDbContextTables.UserPacket),
			         (Include_CalendarEntryParticipatingContact.IsEnabled(),
				         PID_CalendarEntryParticipatingEntityPacket_Participant_Contact_Participant,
				         Input.ContactIdWith,
				         MigrationDbContextTables.ContactPacket),
			         (Include_CalendarEntryParticipatingContact.IsEnabled(),
				         PID_CalendarEntryParticipatingEntityPacket_Participant_Contact_Responsible,
				         Input.ContactIdDj,
				         MigrationDbContextTables.ContactPacket),
			         (Include_CalendarEntryParticipatingContact.IsEnabled(),
				         PID_CalendarEntryParticipatingEntityPacket_Participant_Contact_Reporter,
				         Input.ContactIdReporter,
				         MigrationDbContextTables.ContactPacket),
		         })
		{
			if (Enabled)
			{
				// Each id combines InputId with the slot's PID. So the same contact in two roles
				// still gets two distinct packet ids.
				yield return new Frame<CalendarEntryParticipatingEntityPacket>
				{
					Original =
					{
						Id = Frame.AggregateId(new[] { InputId, PID }), CalendarEntry = {Id = InputId},
						Participant = {Type = ContactType, Id = Id}
					}
				}.CreateIfValid();
			}
		}

		// Parent and container are both offered as related entities.
		foreach (var (PID, Id, ObjectType) in new[]
		         {
			         (PID_CalendarEntryRelatedEntityPacket_RelatedTo_Parent,
				         Input.Parent.Id,
				         Input.Parent.Type),
			         (PID_CalendarEntryRelatedEntityPacket_RelatedTo_Container,
				         Input.Container.Id,
				         Input.Container.Type),
		         })
		{
			// The legacy object type is mapped first, and the matter switch then keeps or drops
			// each link by its mapped type.
			var Type = GetParentType(ObjectType);
			if (Include_CalendarEntryRelatedMatter.Includes_Child(Type))
			{
				yield return new Frame<CalendarEntryRelatedEntityPacket>
				{
					Original =
					{
						Id = Frame.AggregateId(new[] { InputId, PID }), CalendarEntry = {Id = InputId},
						RelatedTo = PolymorphicIds.From(Id, Type)
					}
				}.CreateIfValid();
			}
		}
	}
}
