/*
 * Turns each legacy calendar category into zero or one calendar entry category packet, yielded
 * only when the matching include flag is on, with false passed as the fallback.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.WelnoVo.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.WelnoVo.Agents;

internal class CalendarCategoryAgent : Agent<CalendarCategory, Include_Any>
{
    public required Include_CalendarEntryCategory Include_CalendarEntryCategory { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(CalendarCategory Input, QueryExtractorInputContext InputContext)
    {
        // The mapped id is computed before the flag check, so it is derived even when no packet is
        // yielded.
        var Id = GetCalendarCategoryId(Input.Id);

        if (FlagOptions.IsEnabled(Include_CalendarEntryCategory, false))
        {
            // Deleted categories are still emitted, marked with a Deleted status rather than
            // skipped.
            var Status = Input.IsDeleted ? PacketStatus.Deleted : PacketStatus.Active;

            var Frame = new Frame<CalendarEntryCategoryPacket>
            {
                Original =
                {
                    Status = Status,
                    Id = Id,
                    ReferenceCode = Input.ReferenceCode,
                    Subject = Input.Subject,
                }
            };

            yield return Frame.Create();
        }
    }
}
