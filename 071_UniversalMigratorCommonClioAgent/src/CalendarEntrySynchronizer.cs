/*
 * Loads calendar entries through the base EndpointSynchronizer using the CalendarEntries endpoint,
 * with string keys where most synchronizers here use long.
 */
using System.Threading.Tasks;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Json.Requests;
using CYNOVIA.Clio.Entities.Storage;

namespace UniversalMigrator.Common.Clio.Agents;

public class CalendarEntrySynchronizer(ApiClientInfoResults ApiClientResults, ILogger Logger)
    : EndpointSynchronizer<string, CalendarEntryJson, CalendarEntryStorage>(ApiClientResults, Logger)
{
    protected override Task InitializeAsync()
        => InitializeAsync(x => x.CalendarEntries);
}
