/*
 * Turns one legacy row linking a calendar entry to a matter into a related-entity link from the
 * entry to the matter.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Alvonix.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Alvonix.Agents;

#pragma warning disable CS1591

internal class CalendarEntryRelatedMatterAgent : Agent<CalendarEntryMatter, Include_CalendarEntryRelatedMatter> {
	protected override async IAsyncEnumerable<object> ConvertItemAsync(CalendarEntryMatter Input, QueryExtractorInputContext InputContext) {
		// This method makes one packet per row and checks no flag. Its id combines the entry and
		// matter ids, and the target is typed as a matter packet.
		yield return new Frame<CalendarEntryRelatedEntityPacket> {
			Original = {
				Id = Frame.AggregateId($"{Input.CalendarEntryId}", $"{Input.MatterId}"),
				CalendarEntry = { Id = $"{Input.CalendarEntryId}" },
				RelatedTo = PolymorphicIds.From($"{Input.MatterId}", MigrationDbContextTables.MatterPacket)
			}
		}.Create();
	}
}
