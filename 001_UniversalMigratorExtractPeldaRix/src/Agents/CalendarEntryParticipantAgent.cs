/*
 * Turns each calendar-entry participant row into at most one migration packet. A row with a legal
 * entity becomes a participating-entity packet: it references the cached user when one matches,
 * otherwise the entity's contact id. A row without a legal entity becomes an email-address packet.
 * Each kind has its own include setting.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PeldaRix.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PeldaRix.Agents;

internal class CalendarEntryParticipantAgent : Agent<CalendarEntryParticipant, Include_Any>
{
	public required Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser 
	{ 
		protected get; init; 
	}
	public required Include_CalendarEntryParticipatingContact Include_CalendarEntryParticipatingContact 
	{ 
		protected get; init; 
	}
	public required Include_CalendarEntryParticipatingEmailAddress Include_CalendarEntryParticipatingEmailAddress 
	{ 
		protected get; init; 
	}

	public required LegalEntity_PromotedTo_Company PromotedContacts { protected get; init; }
	public required UserCache Users { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(CalendarEntryParticipant Input, QueryExtractorInputContext InputContext)
	{
		var calendarEntryId = $"{Input.CalendarEntryId}";
		// Both packet kinds key off this id. The entity packet also combines it with the
		// participant type.
		var recordId = Frame.AggregateId(CloudflareR2Source.Association, $"{Input.Id}");

		if (Input.LegalEntityId is { } legalEntityId)
		{
			var user = Users.ById.TryGetValue(legalEntityId);
			// A missing user interpolates to an empty string, and that is what sends the row to
			// the contact entry below.
			var userId = $"{user?.Id}";

			var companyContactId = LegalEntityContactId(legalEntityId, PromotedContacts);

			// The two entries split on whether userId is blank, so at most one is yielded. With
			// the user flag off, a row matching a user yields nothing and does not fall back to
			// the contact.
			var calendarEntryParticipantMapping = new (bool Add, string Id, string Type)[]
			{
				(
					Include_CalendarEntryParticipatingUser.IsEnabled(false) && userId.IsNotBlank(),
					userId,
					MigrationDbContextTables.UserPacket
				),
				(
					Include_CalendarEntryParticipatingContact.IsEnabled(false) && userId.IsBlank(),
					companyContactId,
					MigrationDbContextTables.ContactPacket
				)
			};

			foreach (var mappingItem in calendarEntryParticipantMapping)
				if (mappingItem.Add)
				{
					yield return new CalendarEntryParticipatingEntityPacket
					{
						Id = Frame.AggregateId(recordId, mappingItem.Type),
						CalendarEntry = { Id = calendarEntryId },
						Participant =
						{
							Type = mappingItem.Type,
							Id = mappingItem.Id,
						},
						Created =
						{
							At = GetCreatedAt(Input),
							By = PolymorphicIds.FromUser(GetCreatedBy(Input)),
						},
						Updated =
						{
							At = GetUpdatedAt(Input),
							By = PolymorphicIds.FromUser(GetUpdatedBy(Input)),
						}
					}.Create();
				}
		}
		else
		{
			if (Input.DisplayName.IsNotBlank() && Include_CalendarEntryParticipatingEmailAddress.IsEnabled(false))
			{
				yield return new CalendarEntryParticipatingEmailAddressPacket
				{
					Id = recordId,
					CalendarEntry = { Id = calendarEntryId },
					Participant =
					{
						Email = Input.Address ?? string.Empty,
						Name = Input.DisplayName ?? string.Empty
					},
					Created =
					{
						At = GetCreatedAt(Input),
						By = PolymorphicIds.FromUser(GetCreatedBy(Input)),
					},
					Updated =
					{
						At = GetUpdatedAt(Input),
						By = PolymorphicIds.FromUser(GetUpdatedBy(Input)),
					}
				}.Create();
			}
		}
	}
}
