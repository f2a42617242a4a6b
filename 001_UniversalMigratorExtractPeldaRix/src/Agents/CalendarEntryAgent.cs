/*
 * Turns each legacy calendar entry row into up to four packet frames, each guarded by its own
 * include flag and yielded lazily in a fixed order: the entry itself, its link to a matter, its
 * appointing user as a participant, and its membership in a category. Every frame is keyed by, or
 * points back to, the same string form of the entry's Id, so the related packets line up with the
 * entry packet. The entry frame is built with Create, while the three link frames go through
 * CreateIfValid.
 */
using UniversalMigrator.Extract.PeldaRix.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Agents;
namespace UniversalMigrator.Extract.PeldaRix.Agents;
class CalendarEntryAgent : Agent<CalendarEntry, Include_Any>
{
	public required Include_CalendarEntry Include_CalendarEntry { protected get; init; }
	public required Include_CalendarEntryCategoryParticipatingCalendarEntry Include_CalendarEntryCategoryParticipatingCalendarEntry { protected get; init; }
	public required Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { protected get; init; }
	public required Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { protected get; init; }
	protected override async IAsyncEnumerable<object> ConvertItemAsync(CalendarEntry Input, QueryExtractorInputContext InputContext)
	{
		// The Id is formatted once and reused as the entry packet key and as the back-reference in
		// each link frame.
		var id = $"{Input.Id}";
		if (FlagOptions.IsEnabled(Include_CalendarEntry))
		{
			var cae = new Frame<CalendarEntryPacket>
			{
				Original =
				{
					Id = id,
					Subject = Input.Description ?? String.Empty,
					Description = TextMember.FromText(Input.Comments),
					Location = Input.Location,
					Date =
					{
						From = Input.Begin_Time_Utc.FromUtcToTimeZone(TargetTimeZone.Value),
						Till = Input.End_Time_Utc.FromUtcToTimeZone(TargetTimeZone.Value)
					},
					Created =
					{
						At = GetCreatedAt(Input),
						By = PolymorphicIds.FromUser(GetCreatedBy(Input, Input.Appoint_User_Sk))
					},
					Updated =
					{
						At = GetUpdatedAt(Input),
						By = PolymorphicIds.FromUser(GetUpdatedBy(Input))
					}
				}
			}.Create();
			yield return cae;
		}
		if (FlagOptions.IsEnabled(Include_CalendarEntryRelatedMatter))
		{
			var matterId = $"{Input.MatterId}";
			var relatedToTable = MigrationDbContextTables.MatterPacket;
			var cao = new Frame<CalendarEntryRelatedEntityPacket>
			{
				Original =
				{
					Id = id,
					CalendarEntry = { Id = id },
					RelatedTo = PolymorphicIds.From(matterId, relatedToTable)
				}
			}.CreateIfValid();
			yield return cao;
		}
		if (FlagOptions.IsEnabled(Include_CalendarEntryParticipatingUser))
		{
			var cat = new Frame<CalendarEntryParticipatingEntityPacket>
			{
				Original =
				{
					Id = Frame.PrefixId(nameof(CalendarEntryParticipatingEntityPacket), id),
					CalendarEntry = { Id = id },
					Participant = { Type = MigrationDbContextTables.UserPacket, Id = $"{Input.Appoint_User_Sk}" }
				}
			}.CreateIfValid();
			yield return cat;
		}
		if (FlagOptions.IsEnabled(Include_CalendarEntryCategoryParticipatingCalendarEntry))
		{
			var caz = new Frame<CalendarEntryCategoryParticipatingEntityPacket>
			{
				Original =
				{
					Id = id,
					CalendarEntryCategory = { Id = $"{Input.AppointmentType_Picklist1Id}" },
					Participant = { Type = MigrationDbContextTables.CalendarEntryPacket, Id = id }
				}
			}.CreateIfValid();
			yield return caz;
		}
	}
}
