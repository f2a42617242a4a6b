/*
 * Maps each legacy calendar record onto migration packets, each behind its own include switch: a
 * calendar entry, or a matter note when there is no start date, plus category membership, staff
 * participants and a related-matter link. Creator, updater and memo are resolved once from the
 * injected caches before any packet is built, and the entry and the note both reuse them.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.MireLia.Legacy;
using UniversalMigrator.Storage;
using System.Collections.Generic;
using System.Linq;

namespace UniversalMigrator.Extract.MireLia.Agents;

internal class CalendarAgent : Agent<Calendar, Include_Any>
{
	public required Include_CalendarEntry Include_CalendarEntry { protected get; init; }
	public required Include_CalendarEntryCategoryParticipatingCalendarEntry Include_CalendarEntryCategoryParticipatingCalendarEntry { protected get; init; }
	public required Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { protected get; init; }
	public required Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { protected get; init; }
	public required Include_MatterNote Include_MatterNote { protected get; init; }
	public required UserCache_ByReferenceCode UserCache { protected get; init; }
	public required MemoCache_ByTableAndNameAndParent_Id MemoCache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Calendar Input, QueryExtractorInputContext InputContext)
	{
		// Interpolation turns a null Id into an empty string, so the key is never null; it serves
		// as the entry id and as the link target in the category, participant and related-matter
		// packets.
		string? id = $"{Input.Id}";
		string? createdById = GetUserId_ByReferenceCode(Input.Created_By, UserCache);
		string? updatedById = GetUserId_ByReferenceCode(Input.Updated_By, UserCache);
		string? memo = GetMemo_ByTableAndName(MemoTableAndName_Calendar, Input.Id, MemoCache);
		// Date_From decides the record's form: with it the record becomes a calendar entry,
		// without it the note branch below applies, so at most one of the two is produced.
		if (Include_CalendarEntry.IsEnabled() && Input.Date_From is not null)
			yield return Make<CalendarEntryPacket>(Original =>
			{
				Original.Id = id;
				Original.Kind = Input.IsAllDay ? CalendarEntryPacketKind.AllDay : CalendarEntryPacketKind.Normal;
				Original.Subject = Input.Subject;
				Original.Description = TextMember.FromText(memo);
				Original.Location = Input.Location;
				Original.Date.From = Input.Date_From;
				Original.Created.At = Input.Created_At.WithTimeZone(TargetTimeZone.Value);
				Original.Created.By = PolymorphicIds.FromUser(createdById);
				Original.Updated.At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value);
				Original.Updated.By = PolymorphicIds.FromUser(updatedById);
			});
		if (Include_CalendarEntryCategoryParticipatingCalendarEntry.IsEnabled())
			yield return Make<CalendarEntryCategoryParticipatingEntityPacket>(Original =>
			{
				Original.Id = id;
				Original.CalendarEntryCategory.Id = Input.CalendarCategory_Id;
				Original.Participant.Type = MigrationDbContextTables.CalendarEntryPacket;
				Original.Participant.Id = id;
			});
		// Distinct runs before empty codes are dropped, so two identical staff codes give one
		// participant, and index counts only the surviving codes; for example, a null Staff_1_Id
		// and a set Staff_2_Id give a single packet whose id joins id, that code and its index.
		if (Include_CalendarEntryParticipatingUser.IsEnabled())
			foreach ((int index, string? userReferenceCode) in new[] { Input.Staff_1_Id, Input.Staff_2_Id }.ToList().Distinct().WhereIsNotNullOrEmpty().WithIndexes())
				yield return Make<CalendarEntryParticipatingEntityPacket>(Original =>
				{
					Original.Id = Frame.AggregateId(id, userReferenceCode, $"{index}");
					Original.CalendarEntry.Id = id;
					Original.Participant.Type = MigrationDbContextTables.UserPacket;
					Original.Participant.Id = userReferenceCode;
				});
		if (Include_CalendarEntryRelatedMatter.IsEnabled())
			yield return Make<CalendarEntryRelatedEntityPacket>(Original =>
			{
				string relatedMatterReferenceCode = $"{Input.Matter_Id}";
				string relatedMatterModelName = MigrationDbContextTables.MatterPacket;
				Original.Id = id;
				Original.CalendarEntry.Id = id;
				Original.RelatedTo = PolymorphicIds.From(relatedMatterReferenceCode, relatedMatterModelName);
			});
		if (Include_MatterNote.IsEnabled() && Input.Date_From is null)
			yield return Make<NotePacket>(Original =>
			{
				// Appending the table name keeps the note's id distinct from a calendar entry id
				// built from the same record.
				Original.Id = Frame.AggregateId(id, MigrationDbContextTables.CalendarEntryPacket);
				Original.Subject = Input.Subject;
				Original.Description = TextMember.FromText(memo);
				Original.Parent = PolymorphicIds.From($"{Input.Matter_Id}", MigrationDbContextTables.MatterPacket);
				Original.Created.At = Input.Created_At.WithTimeZone(TargetTimeZone.Value);
				Original.Created.By = PolymorphicIds.FromUser(createdById);
				Original.Updated.At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value);
				Original.Updated.By = PolymorphicIds.FromUser(updatedById);
			});
	}
}
