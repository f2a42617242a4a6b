using UniversalMigrator.Agents;
using UniversalMigrator.Common.Valravik.Agents;
using UniversalMigrator.Connectivity.Valravik;

namespace UniversalMigrator.Common.Valravik.Caching;

/// <summary>
/// Lists the calendar entries of every listed user over the configured date range through the
/// default API client; nothing without one.
/// </summary>
public class CalendarEntryApiQuery : AsyncQuery<CalendarEntryListJson>
{
    public required ApiClientInfoResults ApiClients { protected get; init; }

    public required UserListApiCache Users { protected get; init; }

    public required Include_CalendarEntry_DateRange DateRange { protected get; init; }

    protected override async IAsyncEnumerable<CalendarEntryListJson> GetValuesAsync(CancellationToken Token)
    {
        if (ApiClients.DefaultClient is ApiClient ApiClient)
        {
            DateRange Range = DateRange.DateRange_Computed();
            await foreach (CalendarEntryListJson Item in ApiClient.ListCalendarEntries([.. Users.SafeIds], Range.From, Range.Till).ListAsync(Token).DefaultAwait())
            {
                yield return Item;
            }
        }
    }
}

public class CalendarEntryApiCache : AsyncDictionary<string, CalendarEntryListJson>.FromQuery<CalendarEntryApiQuery>;
