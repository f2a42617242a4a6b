/*
 * Undoes a migrated calendar entry category by deleting its long Id through the uncached
 * CalendarEntryEventTypes endpoint, so categories map to event types on the API side.
 */
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Operations;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Undo.Clio.Agents;

class CalendarEntryCategoryAgent : Agent<CalendarEntryCategoryPacket, long, Include_CalendarEntryCategory>
{
    protected override async Task DeleteItemAsync(Frame<CalendarEntryCategoryPacket> Input, ConcurrentInjectorAgent9Context Context, CachedApiClient ApiClient, long Id)
    {
        (await ApiClient.CalendarEntryEventTypes.WithoutCaching.DeleteItem.WithId(Id).InvokeAsync().AsJsonOrExceptionAsync()).Ignore();
    }
}
