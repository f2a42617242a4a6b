/*
 * Base class for queries that read a whole list of TInput through the default API client.
 */
using UniversalMigrator.Common.MerusCase.Agents;
using UniversalMigrator.Connectivity.MerusCase;

using System.Runtime.CompilerServices;

namespace UniversalMigrator.Common.MerusCase.Caching;

public abstract class QueryApiCache<TInput> : AsyncQuery<TInput>
    where TInput : class
{
    public required ApiClientInfoResults ApiClients
    {
        protected get;
        init;
    }

    
    /// <summary>
    /// Yields nothing when there is no default client, and otherwise forwards the token to the
    /// per-client overload.
    /// </summary>
    protected override async IAsyncEnumerable<TInput> GetValuesAsync([EnumeratorCancellation] CancellationToken Token)
    {
        if (ApiClients.DefaultClient is ApiClient ApiClient)
        {
            await foreach (TInput x in GetValuesAsync(ApiClient, Token).DefaultAwait())
                yield return x;
        }
    }


    /// <summary>
    /// Subclasses override this to fetch their own data; by default it looks up a list endpoint for
    /// TInput and throws if there is none.
    /// </summary>
    protected virtual IAsyncEnumerable<TInput> GetValuesAsync(ApiClient ApiClient, CancellationToken Token) =>
        ApiClient.GetList<TInput>()?.SafeListAysnc(Token) ?? throw new OperationNotImplementedForTypeException<TInput>();
}
