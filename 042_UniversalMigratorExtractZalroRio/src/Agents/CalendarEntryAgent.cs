/*
 * Converts one legacy calendar entry into up to four packets, each behind its own include switch:
 * the entry itself, its category link, its organizer email link and its related-matter link. All
 * four reuse the entry's id as their own id. The link packets point back at the entry through that
 * same id, so each switch can be turned on independently and the links still match the entry.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.ZalroRio.Legacy;

namespace UniversalMigrator.Extract.ZalroRio.Agents;

internal class CalendarEntryAgent : Agent<CalendarEntry, Include_Any>
{
	public required Include_CalendarEntry Include_CalendarEntry { protected get; init; }
	public required Include_CalendarEntryCategoryParticipatingCalendarEntry Include_CalendarEntryCategoryParticipatingCalendarEntry { protected get; init; }
	public required Include_CalendarEntryParticipatingEmailAddress Include_CalendarEntryParticipatingEmailAddress { protected get; init; }
	public required Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(CalendarEntry Input, QueryExtractorInputContext InputContext)
	{
        var Id = $"{Input.Id}";
		// This is the table name of the entry packet. It is used as the participant type so the
		// category link refers to a calendar entry and not another kind of entity.
		var TypeName = MigrationDbContextTables.CalendarEntryPacket;

        if (Include_CalendarEntry.IsEnabled())
        {
			// Only this frame stores the serialized row as source content. The creator is kept as
			// a user polymorphic id, and the update time is tagged with the target time zone.
			var calendarEntryFrame = new Frame<CalendarEntryPacket>
			{
				Original =
				{
					Id = Id,
					Subject = Input.Subject,
					Description = TextMember.FromText(Input.Description),
					Location = Input.Location,
					Date =
					{
						From = Input.Date_From,
						Till = Input.Date_Till
					},
					IsPrivate = Input.IsPrivate,
					Created =
					{
						By = PolymorphicIds.FromUser($"{Input.Created_ById}")
					},
					Updated =
					{
						At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value)
					}
				},
				Source = { Content = SerializeToString(Input) },
			}.CreateIfValid();

			yield return calendarEntryFrame;
		}

		if (Include_CalendarEntryCategoryParticipatingCalendarEntry.IsEnabled())
        {
			var calendarEntryCategoryParticipatingEntityFrame = new Frame<CalendarEntryCategoryParticipatingEntityPacket>
			{
				Original =
				{
					Id = Id,
					CalendarEntryCategory = { Id = $"{Input.CategoryId}" },
					Participant = { Type = TypeName, Id = Id },
				}
			}.CreateIfValid();

			yield return calendarEntryCategoryParticipatingEntityFrame;
		}

		// The null check means entries without an organizer produce no email participant packet,
		// even when the switch is on.
		if (Include_CalendarEntryParticipatingEmailAddress.IsEnabled() && Input.OrganizerEmail != null)
		{
			var calendarEntryRelatedEntityFrame = new Frame<CalendarEntryParticipatingEmailAddressPacket>
			{
				Original =
				{
					Id = Id,
					CalendarEntry = { Id = Id },
					Participant = { Email = Input.OrganizerEmail }
				}
			}.CreateIfValid();

			yield return calendarEntryRelatedEntityFrame;
		}

		if (Include_CalendarEntryRelatedMatter.IsEnabled())
		{
			// A missing matter id gives a blank related id, which CreateIfValid drops, so no
			// related-matter record is written.
			var MatterId = $"{Input.MatterId}";
			var RelatedTypeName = MigrationDbContextTables.MatterPacket;

			var calendarEntryRelatedEntityFrame = new Frame<CalendarEntryRelatedEntityPacket>
			{
				Original =
				{
					Id = Id,
					CalendarEntry = { Id = Id },
					RelatedTo = PolymorphicIds.From(MatterId, RelatedTypeName)
				}
			}.CreateIfValid();

			yield return calendarEntryRelatedEntityFrame;
		}
	}
}
