/*
 * Emits one category packet for each appointment type in the cache when the category include
 * switch is on, and nothing otherwise. Inactive types are kept as packets with Deleted status
 * rather than skipped. A missing Id or Title throws, which aborts conversion of that item.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Valravik.Caching;
using UniversalMigrator.Connectivity.Valravik;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Valravik.Agents;

internal class CalendarEntryCategoryAgent : Agent<AppointmentTypeJson, Include_Any>
{
    public required Include_CalendarEntryCategory Include_CalendarEntryCategory { protected get; init; }

    public required AppointmentTypeApiCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(AppointmentTypeJson Input, QueryExtractorInputContext InputContext)
    {
        var Id = Input.Id ?? Errors.CalendarEntryCategoryWithoutId().Throw();

        if (Include_CalendarEntryCategory.IsEnabled())
        {
            yield return new Frame<CalendarEntryCategoryPacket>
            {
                Original =
                {
                    Status = Input.Active ? PacketStatus.Active : PacketStatus.Deleted,
                    Id = Id,
                    Subject = Input.Title ?? Errors.CalendarEntryCategoryWithoutSubject().Throw()
                },

                Source =
                {
                    Content = Serialize(Input)
                }
            }.Create();
        }
    }

    /// <summary>
    /// The cache itself serves as the async item sequence, in its own order with no sorting
    /// applied.
    /// </summary>
    protected override IAsyncEnumerable<AppointmentTypeJson> GetItemsAsync(CancellationToken Token) => Cache;
}
