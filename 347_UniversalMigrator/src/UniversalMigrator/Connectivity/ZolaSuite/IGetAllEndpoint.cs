/*
 * Endpoint contract that returns every TJson record at once, or null.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.ZolaSuite;

public interface IGetAllEndpoint<TJson>
{
	Task<ImmutableArray<TJson>?> GetAllAsync(CancellationToken Token);
}
