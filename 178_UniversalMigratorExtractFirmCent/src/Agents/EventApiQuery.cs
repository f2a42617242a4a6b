/*
 * Streams events from two queries, one over all events and one by matter, as a single sequence.
 */
using System.Net.Http;
using UniversalMigrator.Connectivity.FirmCentral.Calendar.Events;

namespace UniversalMigrator.Extract.FirmCentral.Agents;

internal class EventApiQuery : ApiQuery<EventJson>
{
    public required EventApiQuery_ByAll Query1 { get; init; }
    public required EventApiQuery_ByMatter Query2 { get; init; }

    /// <summary>
    /// DistinctBy keeps the first event seen per Id, so an event both queries return appears once.
    /// </summary>
    protected override IAsyncEnumerable<EventJson> GetValuesAsync(
        UniversalMigrator.Connectivity.FirmCentral.ApiClient ApiClient,
        CancellationToken Token) => new IAsyncEnumerable<EventJson>[] { Query1, Query2, }
            .MergeAsync()
            .DistinctBy(x => x.Id);
}
