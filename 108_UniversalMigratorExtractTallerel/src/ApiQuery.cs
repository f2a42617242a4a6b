/*
 * Streams values of one JSON type through the default API client, and leaves the fetch itself to
 * subclasses through the abstract per-client overload.
 */
using UniversalMigrator.Connectivity.Tallerel;

namespace UniversalMigrator.Extract.Tallerel.Agents;

internal abstract class ApiQuery<TJson> : AsyncQuery<TJson>
{
    public required ApiClientInfoResults ApiClients { protected get; init; }
    
    protected override async IAsyncEnumerable<TJson> GetValuesAsync(CancellationToken Token)
    {
        // Without a default client the sequence ends empty instead of throwing.
        if (ApiClients.DefaultClient is { } ApiClient)
        {
            await foreach (var Value in GetValuesAsync(ApiClient, Token).DefaultAwait())
            {
                yield return Value;
            }
        }
    }
    
    protected abstract IAsyncEnumerable<TJson> GetValuesAsync(ApiClient ApiClient, CancellationToken Token);
}
