/*
 * Generic bases for the endpoints. Endpoint<TJson> fixes the record type, so subclasses can fully
 * enumerate a path or build a page walker by passing only the path fragment. PageEndpoint adds a
 * query accessor that returns a page walker keyed by TKey.
 */
using System.Net.Http;

namespace UniversalMigrator.Connectivity.ClioGrow;

public abstract class Endpoint<TJson> : Endpoint
    where TJson : DisplayRecord
{
    public abstract IAsyncEnumerable<TJson> ListAsync([System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken Token = default);

    /// <summary>
    /// Forwards to the inherited generic overload with TJson filled in as the type argument.
    /// </summary>
    protected IAsyncEnumerable<TJson> ListAllAsync(string Fragment, [System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken Token = default)
    {
        return ListAllAsync<TJson>(Fragment, Token);
    }

    protected ConcurrentPageWalker<long, TJson> GetPageWalker(string Fragment)
    {
        return GetPageWalker<TJson>(Fragment);
    }
}

public abstract class PageEndpoint<TKey, TJson> : Endpoint<TJson>
    where TJson : DisplayRecord
{
    public abstract ConcurrentPageWalker<TKey, TJson> GetQuery();
}
