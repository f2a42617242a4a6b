/*
 * Loads calendar entry event types by selecting the CalendarEntryEventTypes endpoint for the base
 * EndpointSynchronizer, with long keys and no request filters given here.
 */
using System.Threading.Tasks;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Json.Requests;
using CYNOVIA.Clio.Entities.Storage;

namespace UniversalMigrator.Common.Clio.Agents;

public class CalendarEntryCategorySynchronizer(ApiClientInfoResults ApiClientResults, ILogger Logger)
    : EndpointSynchronizer<long, CalendarEntryEventTypeJson, CalendarEntryEventTypeStorage>(ApiClientResults, Logger)
{
    protected override Task InitializeAsync()
        => InitializeAsync(x => x.CalendarEntryEventTypes);
}
