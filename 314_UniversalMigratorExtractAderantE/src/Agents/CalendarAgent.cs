/*
 * Converts each calendar row into up to three packets: the entry itself, a link to its
 * participating user and a link to its related matter. Each packet is gated by its own include
 * switch, so any subset can be produced. All three share one id built from the row id, and
 * timestamps are shifted into TargetTimeZone before they are stored.
 */
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.AderantExpert.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

internal class CalendarAgent : Agent<Calendar, Include_Any>
{
	public required Include_CalendarEntry Include_CalendarEntry { protected get; init; }

	public required Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { protected get; init; }

	public required Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Calendar Input, QueryExtractorInputContext InputContext)
	{
		// This id is the entry packet's id and is also both the id and the CalendarEntry reference
		// of the two link packets below.
		var calendarEntryMappedId = Input.Id.ToStringSafe();
		if (Include_CalendarEntry.IsEnabled())
		{
			// Status follows IsActive: Activated for an active row, Archived otherwise. The whole
			// row is also serialized into Source.Content.
			yield return new Frame<CalendarEntryPacket>
			{
				Original =
				{
					Status = Input.IsActive ? PacketStatus.Activated : PacketStatus.Archived,
					Id = calendarEntryMappedId,
					Kind = CalendarEntryPacketKind.IsAllDay(Input.Is_All_Day),
					Subject = Input.Subject,
					Description = TextMember.FromText(Input.Description),
					Location = Input.Location,
					Date  =
					{
						From = Input.Date_From.WithTimeZone(TargetTimeZone.Value),
						Till = Input.Date_Till.WithTimeZone(TargetTimeZone.Value)
					},
					Created =
					{
						At = Input.Created_At.WithTimeZone(TargetTimeZone.Value),
						By = Input.Created_By.ToStringSafe().FromUser(),
						OnBehalfOf = Input.ParticipatingUser_Id.ToStringSafe().FromUser()
					},
					Updated =
					{
						At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value),
						By = Input.Updated_By.ToStringSafe().FromUser()
					}
				},
				Source =
				{
					Content = SerializeToString(Input)
				}
			}.Create();
		}

		if (Include_CalendarEntryParticipatingUser.IsEnabled())
		{
			// The participant is always typed as a user. This frame goes through CreateIfValid,
			// unlike the entry frame.
			var participantId = $"{Input.ParticipatingUser_Id}";
			var participantType = MigrationDbContextTables.UserPacket;
			yield return new Frame<CalendarEntryParticipatingEntityPacket>
			{
				Original =
				{
					Id = calendarEntryMappedId,
					CalendarEntry =
					{
						Id = calendarEntryMappedId
					},
					Participant =
					{
						Type = participantType,
						Id = participantId
					}
				}
			}.CreateIfValid();
		}

		if (Include_CalendarEntryRelatedMatter.IsEnabled())
		{
			// The related entity is always a matter, identified by Matter_Id.
			var relatedId = $"{Input.Matter_Id}";
			var relatedType = MigrationDbContextTables.MatterPacket;
			yield return new Frame<CalendarEntryRelatedEntityPacket>
			{
				Original =
				{
					Id = calendarEntryMappedId,
					CalendarEntry =
					{
						Id = calendarEntryMappedId
					},
					RelatedTo = PolymorphicIds.From(relatedId, relatedType)
				}
			}.CreateIfValid();
		}
	}
}
