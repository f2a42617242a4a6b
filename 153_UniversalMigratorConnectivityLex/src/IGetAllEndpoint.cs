/*
 * Asynchronous, cancellable fetch of all TJson items; a null array is distinct from an empty one.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.LexWorkplace;

public interface IGetAllEndpoint<TJson> {
    Task<ImmutableArray<TJson>?> GetAllAsync(CancellationToken Token);
}
