/*
 * Endpoint contract that streams TJson records one at a time, with cancellation.
 */
namespace UniversalMigrator.Connectivity.ZolaSuite;

public interface IListEndpoint<TJson>
{
	IAsyncEnumerable<TJson> ListAsync(CancellationToken Token);
}
