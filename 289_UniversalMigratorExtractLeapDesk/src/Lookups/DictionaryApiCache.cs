/*
 * Adapts async dictionary loading to the API. The parameterless value source resolves the
 * builder's default client, then delegates to a subclass's client-based enumeration.
 */
using Nito.AsyncEx;
using UniversalMigrator.Connectivity.LeapDesktop;

namespace UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;

/// <summary>
/// Two-parameter form for caches whose loaded input items are the stored values themselves.
/// </summary>
internal abstract class DictionaryApiCache<TKey, TValue>
    : DictionaryApiCache<TKey, TValue, TValue>;

internal abstract class DictionaryApiCache<TKey, TValue, TInput>
    : AsyncDictionary<TKey, TValue, TInput>
{
    public required ApiClientBuilder ApiClients { protected get; init; }

    protected sealed override async IAsyncEnumerable<TInput> GetValuesAsync()
    {
        // With no default client, the sequence ends without yielding anything and the subclass
        // method is never called.
        if (ApiClients.DefaultClient is not { } ApiClient)
            yield break;

        await foreach (var Item in GetValuesAsync(ApiClient).DefaultAwait())
            yield return Item;
    }

    protected abstract IAsyncEnumerable<TInput> GetValuesAsync(IApiClient ApiClient);
}
