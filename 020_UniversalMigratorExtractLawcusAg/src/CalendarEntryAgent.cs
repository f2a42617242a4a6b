/*
 * Turns each calendar entry from the cached API query into storage frames: category links for its
 * tags, the entry itself, a link to its matter, and participant links for contacts and users. Each
 * kind of output is produced only when its own include switch is enabled, so one entry can yield
 * anywhere from zero to many frames. Link frames get composite ids built by AggregateId from the
 * entry id, a table name and the linked id, which keeps several links of one entry apart.
 */
using UniversalMigrator.Connectivity.Lawcus;
using UniversalMigrator.Common.Lawcus.Agents;

using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Lawcus.Agents;

using UniversalMigrator.Agents;

internal class CalendarEntryAgent : Agent<
	CalendarEntryJson,
	Include_Any>
{
	public required Include_CalendarEntryCategoryParticipatingCalendarEntry Include_CalendarEntryCategoryParticipatingCalendarEntry { protected get; init; }

	public required Include_CalendarEntry Include_CalendarEntry { protected get; init; }

	public required Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { protected get; init; }

	public required Include_CalendarEntryParticipatingContact Include_CalendarEntryParticipatingContact { protected get; init; }

	public required Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { protected get; init; }

	public required CalendarEntryApiQuery Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		CalendarEntryJson Input, QueryExtractorInputContext InputContext)
	{
		// The entry id is formatted once as a string and reused as the primary key and as the
		// foreign reference in every packet below.
		var CalendarEntryId = $"{Input.Id}";
		var CalendarEntry_TableName = MigrationDbContextTables.CalendarEntryPacket;

		if (Include_CalendarEntryCategoryParticipatingCalendarEntry.IsEnabled())
			foreach (var TagId in Input.Tags.EmptyIfNull().Select(x => x.Id).Distinct())
			{
				var Frame = new UniversalMigrator.Storage.Frame<CalendarEntryCategoryParticipatingEntityPacket>();

				Frame.Original.Id = UniversalMigrator.Storage.Frame.AggregateId(
					CalendarEntryId, CalendarEntry_TableName,
					$"{TagId}");
				Frame.Original.CalendarEntryCategory.Id = AgentHelpers.GetTagId(TagId);
				Frame.Original.Participant.Type = CalendarEntry_TableName;
				Frame.Original.Participant.Id = CalendarEntryId;

				yield return Frame.CreateIfValid();
			}

		if (Include_CalendarEntry.IsEnabled())
		{
			var Frame = new UniversalMigrator.Storage.Frame<CalendarEntryPacket>();

			Frame.Original.Id = CalendarEntryId;

			Frame.Original.Subject = Input.Title.Coalesce();
			Frame.Original.Description = TextMember.FromHtml(Input.Description);
			Frame.Original.Location = Input.Location.Coalesce();
			// Start and End map directly onto the packet's date range.
			Frame.Original.Date.From = Input.Start;
			Frame.Original.Date.Till = Input.End;

			Frame.Original.Created.By = PolymorphicIds.FromUser($"{Input.Created_By}");

			// The raw input is serialized alongside the mapped fields as source content.
			Frame.Source.Content = Serialize(Input);

			yield return Frame.Create();
		}

		if (Include_CalendarEntryRelatedMatter.IsEnabled())
		{
			var RelatedTo_MatterId = $"{Input.Matter_Id}";
			var RelatedTo_TableName = MigrationDbContextTables.MatterPacket;

			var Frame = new UniversalMigrator.Storage.Frame<CalendarEntryRelatedEntityPacket>();

			// The relation packet reuses the entry id as its own id, so each entry has at most one
			// matter relation.
			Frame.Original.Id = CalendarEntryId;
			Frame.Original.CalendarEntry.Id = CalendarEntryId;
			Frame.Original.RelatedTo = PolymorphicIds.From(RelatedTo_MatterId, RelatedTo_TableName);

			yield return Frame.CreateIfValid();
		}

		// The tuple array lets one loop serve both participant kinds. The element named
		// Contact_Ids also carries Member_Ids for the user row, and the deconstruction below
		// renames it by position to ParticipantIds.
		var idItems = new[] {
			(
				IsEnabled: Include_CalendarEntryParticipatingContact.IsEnabled(),

				Contact_Ids: Input.Contact_Ids,
				Participant_TableName: MigrationDbContextTables.ContactPacket
			),

			(
				IsEnabled: Include_CalendarEntryParticipatingUser.IsEnabled(),

				Contact_Ids: Input.Member_Ids,
				Participant_TableName: MigrationDbContextTables.UserPacket
			)
		};

		foreach (var (IsEnabled, ParticipantIds, Participant_TableName) in idItems)
			if (IsEnabled)
				foreach (var ParticipantId in ParticipantIds.EmptyIfNull())
				{
					var Frame = new UniversalMigrator.Storage.Frame<CalendarEntryParticipatingEntityPacket>();

					// The table name is part of the id, so contact 7 and user 7 on entry 42 give
					// two different link ids.
					Frame.Original.Id = UniversalMigrator.Storage.Frame.AggregateId(
						CalendarEntryId, Participant_TableName,
						$"{ParticipantId}");
					Frame.Original.CalendarEntry.Id = CalendarEntryId;
					Frame.Original.Participant.Type = Participant_TableName;
					Frame.Original.Participant.Id = $"{ParticipantId}";

					yield return Frame.CreateIfValid();
				}
	}

	protected override IAsyncEnumerable<CalendarEntryJson> GetItemsAsync(
		CancellationToken Token)
	{
		// The query object itself serves as the item stream, and the token is not passed on here.
		return Cache;
	}
}
