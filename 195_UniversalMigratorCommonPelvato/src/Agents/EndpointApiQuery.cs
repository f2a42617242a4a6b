/*
 * Reads every TValue from the endpoint that the API client exposes for that type. An endpoint that
 * also supports queries is read by running its query through a rate-limiting wrapper on the
 * inherited request queue. Any other endpoint is listed directly.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Pelvato;

namespace UniversalMigrator.Common.Pelvato.Agents;

/// <summary>
/// Default form, which uses Filter_Ids&lt;Include_Any, TKey&gt; as its filter type.
/// </summary>
public class EndpointApiQuery<TKey, TValue> : EndpointApiQuery<TKey, TValue, Filter_Ids<Include_Any, TKey>> where TValue : class;

public class EndpointApiQuery<TKey, TValue, TFilter> : ApiQuery<TKey, TValue> where TValue : class where TFilter : Filter_Ids<TKey>
{
    public required TFilter Filter { protected get; init; }

    protected override IAsyncEnumerable<TValue> GetValuesAsync(ApiClient ApiClient, CancellationToken Token)
    {
        var Result = AsyncEnumerable.Empty<TValue>();

        if (TryGetEndpoint(ApiClient) is { } Endpoint)
        {
            if (Endpoint is QueryEndpoint<TValue> QueryEndpoint)
            {
                Result = EndpointHelpers
                    .WithRateLimit<string, TValue>(QueryEndpoint.GetQuery(), Concurrent_Http_Requests)
                    .AsItems(Token);
            }
            else
            {
                Result = Endpoint.ListAsync(Token);
            }
        }
        else
        {
            // A missing default client in the base class yields nothing, but a type with no
            // endpoint is an error.
            throw new OperationNotImplementedForTypeException<TValue>();
        }

        return Result;
    }

    /// <summary>
    /// Virtual so a subclass can pick a different endpoint from the client.
    /// </summary>
    protected virtual Endpoint<TValue>? TryGetEndpoint(ApiClient ApiClient) => ApiClient.TryGetEndpoint<TValue>();
}
