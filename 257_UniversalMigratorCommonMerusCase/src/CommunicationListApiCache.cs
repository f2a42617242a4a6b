/*
 * Fills a long-keyed dictionary cache with communication lists, passing entries from the email
 * account cache to the client's CommunicationList call.
 */
using UniversalMigrator.Connectivity.MerusCase;

namespace UniversalMigrator.Common.MerusCase.Caching;

public class CommunicationListApiCache : DictionaryApiCache<long, CommunicationListJson>
{
	public required EmailAccountListApiCache Cache
	{
		protected get;
		init;
	}

	protected override IAsyncEnumerable<CommunicationListJson> GetValuesAsync(ApiClient ApiClient)
	{
		return Cache
			.GetItemsAsync(x => ApiClient.CommunicationList(x).SafeListAysnc());
	}
}
