/*
 * Undoes a migrated calendar entry by sending a delete for the given string Id to the uncached
 * calendar-entry endpoint, then ignoring the parsed response.
 */
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Operations;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Undo.Clio.Agents;

class CalendarEntryAgent : Agent<CalendarEntryPacket, string, Include_CalendarEntry>
{
    protected override async Task DeleteItemAsync(Frame<CalendarEntryPacket> Input, ConcurrentInjectorAgent9Context Context, CachedApiClient ApiClient, string Id)
    {
        (await ApiClient.CalendarEntries.WithoutCaching.DeleteItem.WithId(Id).InvokeAsync().AsJsonOrExceptionAsync()).Ignore();
    }
}
