/*
 * Streams values of one JSON type from the default API client's list endpoint, with an optional id
 * filter. With no default client the stream is empty. Otherwise an overridable per-client method
 * reads the type's list endpoint, or throws when the type has no such endpoint.
 */
using System.Collections.Generic;
using System.Threading;

using UniversalMigrator.Agents;
using UniversalMigrator.Common.MerusCase.Agents;
using UniversalMigrator.Connectivity.MerusCase;

namespace UniversalMigrator.Common.MerusCase.Caching;

public abstract class ApiQuery<TJson> : AsyncQuery<TJson> where TJson : class
{
    public required ApiClientInfoResults ApiClients { protected get; init; }

    protected override async IAsyncEnumerable<TJson> GetValuesAsync(CancellationToken Token)
    {
        ApiClient? ApiClient = ApiClients.DefaultClient;
        if (ApiClient != null)
            await foreach (TJson Value in GetValuesAsync(ApiClient, Token).DefaultAwait())
                yield return Value;
    }

    protected virtual IAsyncEnumerable<TJson> GetValuesAsync(ApiClient ApiClient, CancellationToken Token)
    {
        if (ApiClient.GetList<TJson>() is ListEndpoint<TJson> JsonFetchData)
            return JsonFetchData.SafeListAysnc(Token);

        throw new OperationNotImplementedForTypeException<TJson>();
    }
}

public abstract class ApiQuery<TJson, TKey, TFilter> : ApiQuery<TJson>
    where TJson : class, IHasId<TKey>
    where TFilter : Filter_Ids<TKey>
{
    public required TFilter Filter { protected get; init; }

    protected override IAsyncEnumerable<TJson> GetValuesAsync(ApiClient ApiClient, CancellationToken Token)
    {
        // Filtering wraps the base per-client stream, so the endpoint lookup and its exception
        // still apply before any filter runs.
        return Filter.ApplyFilterAsync<TJson>(base.GetValuesAsync(ApiClient, Token));
    }
}
