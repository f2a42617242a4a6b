/*
 * Turns one legacy calendar entry into packets in a single pass. The three blocks do not depend on
 * each other, so a matter link or a participant is still yielded when the entry itself is switched
 * off; they point at the entry only by its id.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TelteFen.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TelteFen.Agents;

/// <summary>
/// Each calendar entry yields the entry, its link to the matter and one participant for each of its
/// e-mail addresses, one kind per enabled option, all keyed by the entry's id.
/// </summary>
internal class CalendarEntryAgent : Agent<CalendarEntry, Include_Any>
{
	/// <summary>
	/// These are required, so the agent cannot be constructed without all three switches; code
	/// outside the agent can only set them.
	/// </summary>
	public required Include_CalendarEntry Include_CalendarEntry { protected get; init; }
	public required Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { protected get; init; }
	public required Include_CalendarEntryParticipatingEmailAddress Include_CalendarEntryParticipatingEmailAddress { protected get; init; }

	protected override async IAsyncEnumerable<object?> ConvertItemAsync(CalendarEntry Input, QueryExtractorInputContext InputContext)
	{
		// Computed once and used as the entry's id, as the link's id and as the base of each
		// participant id, so all three kinds stay joined to the same entry.
		string Id = GetCalendarEntryId(Input.Id);

		if (Include_CalendarEntry.IsEnabled())
			yield return new Frame<CalendarEntryPacket>
			{
				Original =
				{
					Id = Id,
					Kind = CalendarEntryPacketKind.IsAllDay(Input.IsAllDay),
					Subject = Input.Subject ?? string.Empty,
					Description = { Text = Input.Comments },
					Location = Input.Location ?? string.Empty,
					Date =
					{
						From = Input.Date_From.WithTimeZone(TargetTimeZone.Value),
						Till = Input.Date_Till.WithTimeZone(TargetTimeZone.Value),
					},
				}
			}.WithMeta(Input, TargetTimeZone).Create();

		// An entry with no matter gets no link, rather than one that points at an empty matter id.
		if (Include_CalendarEntryRelatedMatter.IsEnabled() && Input.Matter_Id is not null)
			yield return new Frame<CalendarEntryRelatedEntityPacket>
			{
				Original =
				{
					Id = Id,
					CalendarEntry = { Id = Id },
					RelatedTo = PolymorphicIds.From($"{Input.Matter_Id}", MigrationDbContextTables.MatterPacket),
				}
			}.WithMeta(Input, TargetTimeZone).CreateIfValid();

		// One participant per address; an empty list yields none. Each participant id joins the
		// entry's id with the address.
		if (Include_CalendarEntryParticipatingEmailAddress.IsEnabled())
			foreach (string EmailAddress in Input.EmailAddresses)
				yield return new Frame<CalendarEntryParticipatingEmailAddressPacket>
				{
					Original =
					{
						Id = Frame.AggregateId(Id, EmailAddress),
						CalendarEntry = { Id = Id },
						Participant = { Email = EmailAddress },
					}
				}.WithMeta(Input, TargetTimeZone).CreateIfValid();
	}
}
