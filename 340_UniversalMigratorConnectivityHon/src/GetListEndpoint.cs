/*
 * Base for list endpoints, where ListAsync only forwards its token to the subclass's
 * ListInternalAsync sequence.
 */
namespace UniversalMigrator.Connectivity.Honeybook;

public abstract class GetListEndpoint<TJson> : Endpoint
{
	protected abstract IAsyncEnumerable<TJson> ListInternalAsync(CancellationToken Token);

	public IAsyncEnumerable<TJson> ListAsync(CancellationToken Token = default)
	{
		return ListInternalAsync(Token);
	}
}
