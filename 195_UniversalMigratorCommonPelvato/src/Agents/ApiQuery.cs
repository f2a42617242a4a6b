/*
 * Base for queries that read values through an API client. The parameterless GetValuesAsync hands
 * the default client to the abstract overload. If there is no default client, it yields nothing.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Pelvato;

namespace UniversalMigrator.Common.Pelvato.Agents;

public abstract class ApiQuery<TKey, TValue> : AsyncQuery<TValue>
{
    public required ApiClientInfoResults ApiClients { protected get; init; }

    /// <summary>
    /// Shared request queue that subclasses use to rate-limit their HTTP calls.
    /// </summary>
    public required Concurrent_Http_Requests_Queue Concurrent_Http_Requests { protected get; init; }

    protected override IAsyncEnumerable<TValue> GetValuesAsync(CancellationToken Token)
    {
        var Result = AsyncEnumerable.Empty<TValue>();

        if (ApiClients.DefaultClient is { } Client)
        {
            Result = GetValuesAsync(Client, Token);
        }

        return Result;
    }

    protected abstract IAsyncEnumerable<TValue> GetValuesAsync(ApiClient ApiClient, CancellationToken Token);
}
