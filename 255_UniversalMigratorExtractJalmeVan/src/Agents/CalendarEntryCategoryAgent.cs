/*
 * Turns each legacy calendar entry category into one packet frame, gated by the
 * Include_CalendarEntryCategory switch. When the switch is off, the async iterator ends without
 * yielding anything for that item.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.JalmeVan.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.JalmeVan.Agents;

internal class CalendarEntryCategoryAgent : Agent<CalendarEntryCategory, Include_Any>
{
    public required Include_CalendarEntryCategory Include_CalendarEntryCategory { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(CalendarEntryCategory Input, QueryExtractorInputContext InputContext)
    {
        // The id is computed before the switch check, so this call runs even when nothing is
        // emitted.
        string id = GetCalendarEntryCategoryId(Input.Id);

        if (Include_CalendarEntryCategory.IsEnabled())
        {
            Frame<CalendarEntryCategoryPacket> output = new()
            {
                Original =
                {
                    Id = id,
                    Subject = Input.Subject
                },
                Source = { Content = SerializeToString(Input.Raw_Content) }
            };

            yield return output.CreateIfValid();
        }
    }
}
