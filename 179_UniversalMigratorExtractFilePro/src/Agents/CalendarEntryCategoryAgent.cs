/*
 * Turns each legacy calendar entry category into one category packet with its id and subject, but
 * only when the category include switch is enabled.
 */
#nullable enable

using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.FilePro.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FilePro.Agents;

internal class CalendarEntryCategoryAgent : Agent<CalendarEntryCategory, Include_Any>
{
    public required Include_CalendarEntryCategory Include_CalendarEntryCategory { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(CalendarEntryCategory Input,
        QueryExtractorInputContext InputContext)
    {
        // A null Input.Id falls back to the fixed id returned by Legacy.Id.For(248), so the packet
        // is never built without an id.
        var id = Input.Id ?? Legacy.Id.For(248);
        if (Include_CalendarEntryCategory.IsEnabled())
        {
            var frame = new Frame<CalendarEntryCategoryPacket>();
            frame.Original.Id = id;
            frame.Original.Subject = Input.Subject;
            yield return frame.Create();
        }
    }
}
