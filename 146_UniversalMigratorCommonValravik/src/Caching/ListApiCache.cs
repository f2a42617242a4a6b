/*
 * Fills an async dictionary with items of a JSON type read through the default API client. It
 * prefers a query endpoint and falls back to a list endpoint.
 */
using System.Net.Http;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Valravik.Agents;
using UniversalMigrator.Connectivity.Valravik;

namespace UniversalMigrator.Common.Valravik.Caching;

public class ListApiCache<TJson> : AsyncDictionary<string, TJson>
    where TJson : class
{
    public required ApiClientInfoResults ApiClients { protected get; init; }

    protected override async IAsyncEnumerable<TJson> GetValuesAsync()
    {
        ApiClient? ApiClient = ApiClients.DefaultClient;
        // With no default client, the dictionary gets an empty set of values.
        if (ApiClient is not null)
        {
            await foreach (TJson Item in GetValuesAsync(ApiClient).DefaultAwait())
            {
                yield return Item;
            }
        }
    }

    protected virtual IAsyncEnumerable<TJson> GetValuesAsync(ApiClient ApiClient)
    {
        IEndpointQuery<TJson>? Query = ApiClient.QueryEndpoint<TJson>();
        if (Query is not null)
        {
            // The query is copied with its thread count set to the shared web-request concurrency
            // limit before its items are read.
            return (Query.GetQuery() with
            {
                Threads = AgentConcurrency.WebRequests
            }).AsItems();
        }
        IEndpointList<TJson>? Endpoint = ApiClient.ListEndpoint<TJson>();
        // Types with neither a query nor a list endpoint throw.
        return Endpoint is not null ?
            Endpoint.ListAsync() :
            throw new OperationNotImplementedForTypeException<TJson>();
    }
}
