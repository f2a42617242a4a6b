using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ZalroRio.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ZalroRio.Agents;

/// <summary>
/// Each attendee row becomes the user's part in the calendar entry, under the attendee row's id; a
/// row without a user or an entry makes nothing.
/// </summary>
internal class CalendarEntryParticipatingUserAgent : Agent<CalendarEntryParticipatingUser, Include_CalendarEntryParticipatingUser>
{
	protected override async IAsyncEnumerable<object> ConvertItemAsync(CalendarEntryParticipatingUser Input, QueryExtractorInputContext InputContext)
	{
		if (Input.UserId is null || Input.CalendarEntryId is null)
			yield break;

		yield return new Frame<CalendarEntryParticipatingEntityPacket>
		{
			Original =
			{
				Id = $"{Input.Id}",
				CalendarEntry = { Id = $"{Input.CalendarEntryId}" },
				Participant =
				{
					Type = MigrationDbContextTables.UserPacket,
					Id = $"{Input.UserId}",
				},
			},
		}.CreateIfValid();
	}
}
