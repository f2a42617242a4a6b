/*
 * Supplies the AsyncDictionary base with values fetched through a Wix API client. The overridable
 * GetApiClient picks the client, which defaults to ApiClients.DefaultClient, and a derived class's
 * client-based GetValuesAsync produces the values that are streamed through.
 */
using Framework;
using UniversalMigrator.Connectivity.Wix;

namespace UniversalMigrator.Common.Wix.Agents;

public abstract class ApiCache<TKey, TValue> : AsyncDictionary<TKey, TValue>
{
    public required ApiClientInfoResults ApiClients { protected get; init; }

    public required ILogger Logger { protected get; init; }

    /// <summary>
    /// Derived caches can override this to pick a client other than the default from the same
    /// results.
    /// </summary>
    protected virtual ApiClient? GetApiClient(ApiClientInfoResults ApiClients) => ApiClients.DefaultClient;

    public ApiClient? GetApiClient() => GetApiClient(ApiClients);


    protected abstract IAsyncEnumerable<TValue> GetValuesAsync(ApiClient ApiClient);


    protected override async IAsyncEnumerable<TValue> GetValuesAsync()
    {
        // With no client the sequence ends empty rather than throwing.
        if (GetApiClient() is { } ApiClient)
        {
            await foreach (TValue Value in GetValuesAsync(ApiClient).DefaultAwait())
            {
                yield return Value;
            }
        }
    }
}
