/*
 * Two endpoint contracts over a JSON type: one asynchronously returns an optional immutable array,
 * the other returns a ConcurrentPageWalker.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.LeadDocket;

public interface IGetAllEndpoint<TJson>
{
    Task<ImmutableArray<TJson>?> GetAllAsync(CancellationToken Token);
}

public interface IQueryEndpoint<TJson>
{
    ConcurrentPageWalker<TJson> GetQuery();
}
