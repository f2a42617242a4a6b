/*
 * Connects the generic async lookup and query bases to the IManageWork API. Each one reads the
 * default API client, the default user and the scoped library from its required injected results,
 * then passes them to an abstract overload that subclasses implement. If any of the three is null,
 * the sequence ends empty and the subclass is never called. ApiLookup and ApiQuery differ only in
 * that the query passes its cancellation token through.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Common.IManageWork.Agents;
using UniversalMigrator.Connectivity.IManageWork;

namespace UniversalMigrator.Common.IManageWork.Caching;

public abstract class ApiLookup<TKey, TJson, TInput> : AsyncLookup<TKey, TJson, TInput>
{
    public required ApiClientInfoResults ApiClients { protected get; init; }
    public required ScopeResolverAgentResults Scope { protected get; init; }

    protected override async IAsyncEnumerable<TInput> GetValuesAsync()
    {
        // These values are read when enumeration starts. A client, user or library that is not set
        // gives an empty sequence, not an exception.
        if (ApiClients.DefaultClient is not { } ApiClient) yield break;
        if (ApiClients.DefaultUser is not { } User) yield break;
        if (Scope.Value is not { } Library) yield break;

        await foreach (var Value in GetValuesAsync(ApiClient, User, Library).DefaultAwait())
        {
            yield return Value;
        }
    }

    protected abstract IAsyncEnumerable<TInput> GetValuesAsync(ApiClient ApiClient, UserJson User, LibraryJson Library);
}

public abstract class ApiQuery<TJson> : AsyncQuery<TJson>
{
    public required ApiClientInfoResults ApiClients { protected get; init; }
    public required ScopeResolverAgentResults Scope { protected get; init; }

    protected override async IAsyncEnumerable<TJson> GetValuesAsync(CancellationToken Token)
    {
        if (ApiClients.DefaultClient is not { } ApiClient) yield break;
        if (ApiClients.DefaultUser is not { } User) yield break;
        if (Scope.Value is not { } Library) yield break;

        await foreach (var Value in GetValuesAsync(ApiClient, User, Library, Token).DefaultAwait())
        {
            yield return Value;
        }
    }

    protected abstract IAsyncEnumerable<TJson> GetValuesAsync(ApiClient ApiClient, UserJson User, LibraryJson Library, CancellationToken Token);
}
