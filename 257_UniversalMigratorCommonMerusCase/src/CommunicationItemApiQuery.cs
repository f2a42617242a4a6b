/*
 * Builds communication items from the cached communication lists: the list cache's GetItemsAsync
 * feeds its entries to the client's SafeGetAsync item call.
 */
using UniversalMigrator.Connectivity.MerusCase;

namespace UniversalMigrator.Common.MerusCase.Caching;

public class CommunicationItemApiQuery : QueryApiCache<CommunicationItemJson>
{
	public required CommunicationListApiCache Cache
	{
		protected get;
		init;
	}

	protected override IAsyncEnumerable<CommunicationItemJson> GetValuesAsync(ApiClient ApiClient, CancellationToken Token)
	{
		return Cache
			.GetItemsAsync(x => ApiClient.CommunicationItem.SafeGetAsync(x));
	}
}
