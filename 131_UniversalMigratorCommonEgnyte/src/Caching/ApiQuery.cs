/*
 * Streams items of type TJson from the API using the default client and user, and yields nothing
 * unless both are set. The endpoint the client gives for TJson decides how items are fetched. A
 * paged endpoint is run as a query with web-request concurrency. A get-all endpoint is fetched in
 * one call, and its items are then yielded one by one.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Egnyte.Agents;
using UniversalMigrator.Connectivity.Egnyte;

namespace UniversalMigrator.Common.Egnyte.Caching;

public abstract class ApiQuery<TJson> : AsyncQuery<TJson>
    {
    public required ApiClientInfoResults ApiClients { protected get; init; }

    protected override async IAsyncEnumerable<TJson> GetValuesAsync(CancellationToken Token)
    {
        // If either default is null, the sequence simply ends empty, with no error.
        if (ApiClients.DefaultClient is { } DefaultClient && ApiClients.DefaultUser is { } DefaultUsers)
        {
            await foreach (TJson Value in GetValuesAsync(DefaultClient, DefaultUsers, Token).DefaultAwait())
            {
                yield return Value;
            }
        }
    }

    protected virtual async IAsyncEnumerable<TJson> GetValuesAsync(ApiClient ApiClient, UserJson User, CancellationToken Token)
    {
        IAsyncEnumerable<TJson> Values = AsyncEnumerable.Empty<TJson>();

        switch (ApiClient.GetEndpoint<TJson>())
        {
            case PageEndpoint<TJson> Endpoint:
                Values = GetValuesAsync(ApiClient, User, Endpoint, Token);
                break;
            case GetAllEndpoint<TJson> Endpoint:
                Values = GetValuesAsync(ApiClient, User, Endpoint, Token);
                break;
            default:
                // Because this is an async iterator, the throw happens only when enumeration
                // begins, not when the method is called.
                throw new OperationNotImplementedForTypeException<TJson>();
        }

        await foreach (TJson Value in Values.DefaultAwait())
        {
            yield return Value;
        }
    }

    /// <summary>
    /// The with expression copies the endpoint's query and overrides only Threads, so the
    /// endpoint's own query is left unchanged.
    /// </summary>
    private IAsyncEnumerable<TJson> GetValuesAsync(ApiClient ApiClient, UserJson User, PageEndpoint<TJson> Endpoint, CancellationToken Token)
        => (Endpoint.GetQuery() with
           {
               Threads = AgentConcurrency.WebRequests
           })
           .AsItems(Token);

    private async IAsyncEnumerable<TJson> GetValuesAsync(ApiClient ApiClient, UserJson User, GetAllEndpoint<TJson> Endpoint, CancellationToken Token)
    {
        // The whole result is awaited before the first item is yielded, so nothing streams until
        // the full set has arrived.
        foreach (TJson Value in (await Endpoint.GetAllAsync(Token).DefaultAwait()).EmptyIfNull())
        {
            yield return Value;
        }
    }
    }
