/*
 * Feeds an async dictionary from the API through the default client, and only when one exists.
 * Subclasses supply the per-client query, while the parameterless override just picks that client
 * and passes its results along.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Connectivity.Tallerel;

namespace UniversalMigrator.Extract.Tallerel.Agents;


internal abstract class ApiCache<TKey, TJson> :
    ApiCache<TKey, TJson, TJson>
{ }


internal abstract class ApiCache<TKey, TValue, TInput> :
    AsyncDictionary<TKey, TValue, TInput>
{
    public required ApiClientInfoResults ApiClients { protected get; init; }

    protected sealed override async IAsyncEnumerable<TInput> GetValuesAsync()
    {
        // When the default client is null or not an ApiClient, nothing is yielded, so the source
        // stays empty.
        if (ApiClients.DefaultClient is ApiClient c)
        {
            await foreach (TInput i in GetValuesAsync(c).DefaultAwait())
            {
                yield return i;
            }
        }
    }

    protected abstract IAsyncEnumerable<TInput> GetValuesAsync(ApiClient ApiClient);
}
