/*
 * Base for cached queries that fetch a JSON type through the default API client. The parameterless
 * override picks the client, the middle overload finds the GET endpoint for the type, and
 * subclasses decide how to read from it.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Valravik.Agents;
using UniversalMigrator.Connectivity.Valravik;

namespace UniversalMigrator.Common.Valravik.Caching;

public abstract class GetApiQuery<TJson> : AsyncQuery<TJson>
    where TJson : class
{
    public required ApiClientInfoResults ApiClients { protected get; init; }

    protected override async IAsyncEnumerable<TJson> GetValuesAsync(CancellationToken Token)
    {
        ApiClient? ApiClient = ApiClients.DefaultClient;
        // With no default client, the sequence is empty rather than an error.
        if (ApiClient is not null)
        {
            await foreach (TJson Item in GetValuesAsync(ApiClient, Token).DefaultAwait())
            {
                yield return Item;
            }
        }
    }

    protected virtual IAsyncEnumerable<TJson> GetValuesAsync(ApiClient ApiClient, CancellationToken Token)
    {
        IEndpointGet<TJson>? Endpoint = ApiClient.GetEndpoint<TJson>();
        // A type with no GET endpoint throws instead of yielding nothing.
        return Endpoint is not null ?
            GetValuesAsync(ApiClient, Endpoint, Token) :
            throw new OperationNotImplementedForTypeException<TJson>();
    }

    /// <summary>
    /// Subclasses receive an endpoint that is never null.
    /// </summary>
    protected abstract IAsyncEnumerable<TJson> GetValuesAsync(ApiClient ApiClient, IEndpointGet<TJson> Endpoint, CancellationToken Token);
}
