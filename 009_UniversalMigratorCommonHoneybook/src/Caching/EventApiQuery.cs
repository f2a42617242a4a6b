/*
 * Loads event details for cached matters. Each cached matter's event id is fetched through the
 * event endpoint, limited by the web-request concurrency, and null results are dropped.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Honeybook;

namespace UniversalMigrator.Common.Honeybook.Caching;

public class EventApiQuery : ApiQuery<EventJson>
{
    public required MatterApiCache Cache { protected get; init; }

    /// <summary>
    /// A matter with no Event passes a null id to GetAsync, and the default token is passed instead
    /// of Token.
    /// </summary>
    protected override IAsyncEnumerable<EventJson> GetValuesAsync(ApiClient ApiClient, UserJson User, CancellationToken Token)
        => Cache
            .SafeValues
            .ToAsyncEnumerable()
            .ConvertAsync(x => ApiClient
                .EventItem
                .GetAsync(x.Event?.Id, default), () => AgentConcurrency.WebRequests)
            .WhereIsNotNull();
}
