/*
 * Converts each legacy calendar entry category into a CalendarEntryCategoryPacket frame, carrying
 * over the derived id and using the description as the subject. The packet is yielded only when
 * the category include switch is enabled; otherwise the item produces nothing.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Omega.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Omega.Agents;

internal class CalendarEntryCategoryAgent : Agent<CalendarEntryCategory, Include_Any>
{
    public required Include_CalendarEntryCategory Include_CalendarEntryCategory { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(CalendarEntryCategory Input, QueryExtractorInputContext InputContext)
    {
        var Id = GetCalendarEntryCategoryId(Input.Id);

        if (Include_CalendarEntryCategory.IsEnabled())
        {
            var Parent = new Frame<CalendarEntryCategoryPacket>
            {
                Original =
                {
                    Id = Id,
                    Subject = Input.Description,
                },
            }.Create();
            yield return Parent;
        }

        // Gives the async iterator an await; at most one packet is yielded per input.
        await Task.CompletedTask;
    }
}
