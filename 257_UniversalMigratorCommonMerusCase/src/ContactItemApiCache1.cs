/*
 * Caches contact items by long key, fetching each through the client's safe get call using entries
 * from the contact search cache.
 */
using UniversalMigrator.Connectivity.MerusCase;

namespace UniversalMigrator.Common.MerusCase.Caching;

public class ContactItemApiCache1 : DictionaryApiCache<long, ContactItemJson>
{
	public required ContactSearchApiCache Cache
	{
		protected get;
		init;
	}

	protected override IAsyncEnumerable<ContactItemJson> GetValuesAsync(ApiClient ApiClient)
	{
		return Cache
			.GetItemsAsync(x => ApiClient.ContactItem.SafeGetAsync(x));
	}
}
