using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.CasePeer;

namespace UniversalMigrator.Common.CasePeer.Agents;

/// <summary>
/// Base for queries that read one JSON type with the default API client.
/// </summary>
public abstract class ApiQuery<TKey, TJson> : AsyncQuery<TJson>
    where TJson : JsonBase<TKey>
{
    public required ApiClientInfoResults ApiClients { protected get; init; }

    /// <summary>
    /// Yields nothing, rather than failing, when there is no default client.
    /// </summary>
    protected override async IAsyncEnumerable<TJson> GetValuesAsync([EnumeratorCancellation] CancellationToken Token)
    {
        if (ApiClients.DefaultClient is ApiClient ApiClient)
        {
            await foreach (var Value in GetValuesAsync(ApiClient, Token).DefaultAwait())
                yield return Value;
        }
    }

    /// <summary>
    /// Lists every item through the client's query endpoint for the type, page by page; a type
    /// without one throws.
    /// </summary>
    protected virtual IAsyncEnumerable<TJson> GetValuesAsync(ApiClient ApiClient, CancellationToken Token)
        => (ApiClient.TryGetEndpoint<TJson>() as QueryEndpoint<TJson, TKey> ?? throw new OperationNotImplementedForTypeException<TJson>())
            .GetQuery();
}

public class CaseApiQuery : ApiQuery<string, CaseJson>;
