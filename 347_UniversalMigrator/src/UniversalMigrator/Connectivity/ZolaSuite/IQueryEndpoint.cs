/*
 * Endpoint contract that returns a ConcurrentPageWalker directly, not as a Task.
 */
using System.Net.Http;

namespace UniversalMigrator.Connectivity.ZolaSuite;

public interface IQueryEndpoint<TJson>
{
	ConcurrentPageWalker<TJson> GetQueryAsync();
}
