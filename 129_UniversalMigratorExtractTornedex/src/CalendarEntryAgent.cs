/*
 * Maps one appointment row to up to three packets: the calendar entry, its link to a calendar
 * entry category, and its link to a matter. Each packet is gated by its own include option and
 * checked apart from the others, so links can still be written while the entry itself is off.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Tornedex;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Tornedex.Agents;

/// <summary>
/// Turns each appointment into a calendar entry, with links to its appointment type (a calendar
/// entry category) and to its matter; the attendees come from CalendarEntryParticipantAgent.
/// </summary>
internal class CalendarEntryAgent : QueryAgent<AppointmentJson, Include_Any>
{
	public required Include_CalendarEntry Include_CalendarEntry { protected get; init; }
	public required Include_CalendarEntryCategoryParticipatingCalendarEntry Include_CalendarEntryCategoryParticipatingCalendarEntry { protected get; init; }
	public required Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(AppointmentJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
	{
		// A row with no id falls back to UnknownId, so all such rows share one entry id and their
		// links point at it.
		var Id = Input.Id ?? UnknownId;

		if (Include_CalendarEntry.IsEnabled())
		{
			// Location takes the first non-blank of the two fields: with Location blank and
			// Location_Url set, the URL is used.
			yield return new Frame<CalendarEntryPacket>
			{
				Original =
				{
					Id = Id,
					Subject = Input.Subject.Coalesce(),
					Description = TextMember.FromHtmlOrText(Input.Description),
					Location = new[] { Input.Location, Input.Location_Url }.WhereIsNotBlank().Coalesce(),
					Date = { From = Input.ScheduledStart, Till = Input.ScheduledEnd },
				},
				Source = { Content = Serialize(Input), View_Url = GetViewUrl(Input) },
			}.WithMeta(Input).Create();
		}

		// The link reuses the appointment's Id, and its participant is the calendar entry itself.
		if (Include_CalendarEntryCategoryParticipatingCalendarEntry.IsEnabled())
		{
			yield return new Frame<CalendarEntryCategoryParticipatingEntityPacket>
			{
				Original =
				{
					Id = Id,
					CalendarEntryCategory = { Id = Input.AppontmentType_Id.Coalesce() },
					Participant = { Type = MigrationDbContextTables.CalendarEntryPacket, Id = Id },
				},
			}.CreateIfValid();
		}

		if (Include_CalendarEntryRelatedMatter.IsEnabled())
		{
			// The link Id joins the appointment Id with the matter table name, keeping it apart
			// from the entry's own Id.
			yield return new Frame<CalendarEntryRelatedEntityPacket>
			{
				Original =
				{
					Id = Frame.AggregateId(Id, MigrationDbContextTables.MatterPacket),
					CalendarEntry = { Id = Id },
					RelatedTo = PolymorphicIds.From(Input.Matter_Id.Coalesce(), MigrationDbContextTables.MatterPacket),
				},
			}.CreateIfValid();
		}
	}
}
