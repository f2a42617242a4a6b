/*
 * Fetches one page of time activities. It builds the URI with SinceUri from the time-activities
 * path and the optional SbSyncValue, and deserializes the JSON response into TimeActivityJson
 * items.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Pelvato;

public class TimeActivityEndpoint : SyncEndpoint<TimeActivityJson>
{
    public override Task<ImmutableArray<TimeActivityJson>?> GetPageAsync(string? SbSyncValue = null, CancellationToken Token = default)
    {
        string uri = SinceUri("time-activities", SbSyncValue);
        return AcceptJsonAsync<ImmutableArray<TimeActivityJson>?>(ApiClient.DefaultSender, uri, Token);
    }
}
