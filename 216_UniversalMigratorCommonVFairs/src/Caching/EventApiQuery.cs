/*
 * Lists the events visible to the client and yields each summary from the response's Value
 * collection.
 */
using System.Collections.Immutable;

using UniversalMigrator.Connectivity.VFairs;

namespace UniversalMigrator.Common.VFairs.Caching;


public class EventApiQuery : ApiQuery<EventSummaryJson>
{
    protected override async IAsyncEnumerable<EventSummaryJson> GetValuesAsync(ApiClient ApiClient, GetCurrentUserJson User, CancellationToken Token)
    {
        // All events arrive in one awaited call before the first is yielded.
        var Events = await ApiClient.Events.ListAsync(Token);

        foreach (var Value in Events.Value)
        {
            yield return Value;
        }
    }
}
