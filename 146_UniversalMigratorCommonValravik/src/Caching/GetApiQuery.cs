/*
 * Fetches one JSON record for each cached id by passing every id to the endpoint's get call, with
 * parallelism set by AgentConcurrency.WebRequests, and drops null results. The base-class override
 * supplies the cache's ids to the overload that takes any id stream.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Valravik;

namespace UniversalMigrator.Common.Valravik.Caching;

public abstract class GetApiQuery<TJson, TCache> : GetApiQuery<TJson>
    where TJson : class
    where TCache : ISafeIds<string>
{
    public required TCache Cache {protected get; init; }

    protected override IAsyncEnumerable<TJson> GetValuesAsync(ApiClient ApiClient, IEndpointGet<TJson> Endpoint, CancellationToken Token)
    {
        return GetValuesAsync(ApiClient, Endpoint, Cache.SafeIds.ToAsyncEnumerable(), Token);
    }

    protected IAsyncEnumerable<TJson> GetValuesAsync(ApiClient ApiClient, IEndpointGet<TJson> Endpoint, IAsyncEnumerable<string> Ids, CancellationToken Token)
    {
        // The limit is passed as a factory, so it is read at run time rather than fixed here.
        return Ids.ConvertAsync(Endpoint.GetAsync, () => AgentConcurrency.WebRequests).WhereIsNotNull();
    }
}
