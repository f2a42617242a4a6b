/*
 * Turns one legacy calendar entry row into up to two packets, each sent only when its include flag
 * is enabled: the entry's own data, and a link naming its user as a participant. A missing
 * subject, description or location becomes an empty string.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Alvonix.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Alvonix.Agents;

#pragma warning disable CS1591

internal class CalendarEntryAgent : Agent<CalendarEntry, Include_Any> {
	public required Include_CalendarEntry Include_CalendarEntry { protected get; init; }
	public required Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(CalendarEntry Input, QueryExtractorInputContext InputContext) {
		if (FlagOptions.IsEnabled(Include_CalendarEntry)) {
			// The start and end times become the packet's date range.
			yield return new Frame<CalendarEntryPacket> {
				Original = {
					Id = $"{Input.Id}",
					Subject = Input.Subject ?? "",
					Description = TextMember.FromText(Input.Description ?? ""),
					Location = Input.Location ?? "",
					Date = {
						From = Input.Start_At,
						Till = Input.End_At
					}
				}
			}.Create();
		}

		// The participant link reuses the entry id as its own id, points back to that same entry,
		// and types the participant as a user packet.
		if(FlagOptions.IsEnabled(Include_CalendarEntryParticipatingUser)){
			yield return new Frame<CalendarEntryParticipatingEntityPacket> {
				Original = {
					Id = $"{Input.Id}",
					CalendarEntry = { Id = $"{Input.Id}" },
					Participant = { Type = MigrationDbContextTables.UserPacket, Id = $"{Input.UserId}" }
				}
			}.Create();
		}
	}
}
