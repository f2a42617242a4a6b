/*
 * For single-item fetches, a blank Id skips the request and returns default(TJson). Otherwise the
 * subclass's GetInternalAsync fetches the item.
 */
namespace UniversalMigrator.Connectivity.Honeybook;

public abstract class GetItemEndpoint<TJson> : Endpoint
{
	protected abstract Task<TJson> GetInternalAsync(string Id, CancellationToken Token);

	public async Task<TJson> GetAsync(string Id, CancellationToken Token = default)
	{
		var Output = default(TJson);

		if (Id.IsNotBlank())
		{
            Output = await GetInternalAsync(Id, Token);
		}

		return Output;
	}
}
