/*
 * Converts each legacy calendar entry category into one category packet when its include switch is
 * enabled, keeping the id and reference code. Unlike the other agents, it attaches no serialized
 * source content.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.ZalroRio.Legacy;

namespace UniversalMigrator.Extract.ZalroRio.Agents;

internal class CalendarEntryCategoryAgent : Agent<CalendarEntryCategory, Include_Any>
{
    public required Include_CalendarEntryCategory Include_CalendarEntryCategory { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(CalendarEntryCategory Input, QueryExtractorInputContext InputContext)
	{
        var Id = $"{Input.Id}";

        if (Include_CalendarEntryCategory.IsEnabled())
        {
            // Resolved inside the switch, so the Subjects lookup is skipped when the packet is
            // disabled.
            var Subject = GetLanguageValue(Input.Subjects);
			var calendarEntryCategoryFrame = new Frame<CalendarEntryCategoryPacket>
			{
				Original =
				{
					Id = Id,
					ReferenceCode = Input.ReferenceCode,
					Subject = Subject
				}
			}.CreateIfValid();

			yield return calendarEntryCategoryFrame;
		}
	}
}
