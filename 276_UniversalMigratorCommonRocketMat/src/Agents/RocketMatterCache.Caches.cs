/*
 * Three abstract bases give cached values, queries and keyed caches fetched from the remote API,
 * and all three share one pattern. Each reads the default client from ApiClients, and with no
 * default client it returns null or an empty sequence without making a call. Calls go through the
 * shared Concurrent_Http_Requests queue. The exception is ApiQuery.GetValuesAsync, which hands the
 * client straight to the subclass; subclasses route paged calls through the queue with the
 * GetValuesAsync helper. Both ApiClients and the queue are required init properties, so they are
 * set before any fetch runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.RocketMatter;

#nullable enable

namespace UniversalMigrator.Common.RocketMatter.Agents;

public abstract class ValueApiCache<TValue>
    : AsyncValue<TValue>
    where TValue : class
{
    public required ApiClientInfoResults ApiClients { protected get; init; }
    public required ILogger Logger { protected get; init; }

    public required Concurrent_Http_Requests_Queue Concurrent_Http_Requests { protected get; init; }

    /// <summary>
    /// Returns null when there is no default client; otherwise runs GetValue inside the request
    /// queue, so the fetch counts against the shared limit on concurrent HTTP calls.
    /// </summary>
    protected async Task<TValue?> InitializeAsync(Func<ApiClient, Task<TValue>> GetValue)
    {
        TValue? Value = default;

        var ApiClient = ApiClients.DefaultClient;
        if (ApiClient != default)
        {
            Value = await Concurrent_Http_Requests.InvokeAsync(()
                => GetValue(ApiClient)).DefaultAwait();
        }

        return Value;
    }
}

public abstract class ApiQuery<TJson>
    : AsyncQuery<TJson>
{
    protected abstract IAsyncEnumerable<TJson> GetValuesAsync(ApiClient ApiClient, CancellationToken Token);

    public required ApiClientInfoResults ApiClients { protected get; init; }

    public required Concurrent_Http_Requests_Queue Concurrent_Http_Requests { protected get; init; }

    /// <summary>
    /// With no default client the query yields an empty sequence, so subclasses only ever see a
    /// non-null client.
    /// </summary>
    protected override IAsyncEnumerable<TJson> GetValuesAsync(CancellationToken Token)
    {
        IAsyncEnumerable<TJson> Value = AsyncEnumerable.Empty<TJson>();

        var ApiClient = ApiClients.DefaultClient;
        if (ApiClient != default)
        {
            Value = GetValuesAsync(ApiClient, Token);
        }

        return Value;
    }

    /// <summary>
    /// Binds the page walker to the shared queue, then uses a record copy to set its thread count
    /// to AgentConcurrency.WebRequests; pages are fetched concurrently up to that count.
    /// </summary>
    protected IAsyncEnumerable<TOther> GetValuesAsync<TOther>(
        ConcurrentPageWalker<TOther> Source,
        CancellationToken Token)
    {
        var Value = Source.WithQueue(
            Concurrent_Http_Requests) with
        {
            Threads = AgentConcurrency.WebRequests,
        };

        return Value;
    }
}

public abstract class DictionaryApiCache<TKey, TJson>
    : AsyncDictionary<TKey, TJson>
{
    public required ApiClientInfoResults ApiClients { protected get; init; }

    public required Concurrent_Http_Requests_Queue Concurrent_Http_Requests { protected get; init; }

    /// <summary>
    /// The queue call gives back the sequence, which is then enumerated and re-yielded item by
    /// item; with no default client nothing is yielded.
    /// </summary>
    protected async IAsyncEnumerable<TJson> InitializeAsync(
        Func<ApiClient, IAsyncEnumerable<TJson>> GetValues)
    {
        var ActualApiClient = ApiClients.DefaultClient;
        if (ActualApiClient != default)
        {
            var Values = await Concurrent_Http_Requests.InvokeAsync(()
                => GetValues(ActualApiClient)).DefaultAwait();

            await foreach (var Value in Values.DefaultAwait())
            {
                yield return Value;
            }
        }
    }

    /// <summary>
    /// Adapts an endpoint to the overload above: a null endpoint gives an empty sequence, otherwise
    /// its parameterless ListAsync is used.
    /// </summary>
    protected IAsyncEnumerable<TJson> InitializeAsync(
        Func<ApiClient, Endpoint<TKey, TJson>> GetEndpoint)
        => InitializeAsync(ApiClient =>
        {
            IAsyncEnumerable<TJson> Values = AsyncEnumerable.Empty<TJson>();

            var Endpoint = GetEndpoint(ApiClient);
            if (Endpoint != default)
            {
                Values = Endpoint.ListAsync();
            }

            return Values;
        });
}
