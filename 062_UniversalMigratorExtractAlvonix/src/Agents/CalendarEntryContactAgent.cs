/*
 * Turns one legacy row linking a calendar entry to a contact into up to two packets, each behind
 * its own include flag. One is a related-entity link and the other a participant link, and both
 * point from the entry to the contact.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Alvonix.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Alvonix.Agents;

#pragma warning disable CS1591

internal class CalendarEntryContactAgent : Agent<CalendarEntryContact, Include_Any> {
	public required Include_CalendarEntryRelatedContact Include_CalendarEntryRelatedContact { protected get; init; }
	public required Include_CalendarEntryParticipatingContact Include_CalendarEntryParticipatingContact { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(CalendarEntryContact Input, QueryExtractorInputContext InputContext) {
		// Combining the entry and contact ids gives the pair's id. Both packets below take it, so
		// the link has the same id whichever of the two is produced.
		var Id = Frame.AggregateId($"{Input.CalendarEntryId}", $"{Input.ContactId}");

		if (FlagOptions.IsEnabled(Include_CalendarEntryRelatedContact)) {
			yield return new Frame<CalendarEntryRelatedEntityPacket> {
				Original = {
					Id = Id,
					CalendarEntry = { Id = $"{Input.CalendarEntryId}" },
					RelatedTo = PolymorphicIds.From($"{Input.ContactId}", MigrationDbContextTables.ContactPacket)
				}
			}.Create();
		}

		if (FlagOptions.IsEnabled(Include_CalendarEntryParticipatingContact)) {
			yield return new Frame<CalendarEntryParticipatingEntityPacket> {
				Original = {
					Id = Id,
					CalendarEntry = { Id = $"{Input.CalendarEntryId}" },
					Participant = { Type = MigrationDbContextTables.ContactPacket, Id = $"{Input.ContactId}" }
				}
			}.Create();
		}
	}
}
