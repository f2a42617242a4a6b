/*
 * Adds a typed async listing to the Endpoint base; ListAsync passes its cancellation token to the
 * subclass's ListInternalAsync.
 */
using System.Runtime.CompilerServices;

namespace UniversalMigrator.Connectivity.Galnonix;

public abstract class Endpoint<TJson> : Endpoint
{
    protected abstract IAsyncEnumerable<TJson> ListInternalAsync(CancellationToken Token);

    public IAsyncEnumerable<TJson> ListAsync([EnumeratorCancellation] CancellationToken Token = default) => ListInternalAsync(Token);
}
