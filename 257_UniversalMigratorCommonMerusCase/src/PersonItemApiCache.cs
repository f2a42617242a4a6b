using System;
using System.Collections.Generic;
using UniversalMigrator.Connectivity.MerusCase;

namespace UniversalMigrator.Common.MerusCase.Caching;

/// <summary>
/// Fetches a full contact record for each entry of the person list cache.
/// </summary>
public class PersonItemApiCache : DictionaryApiCache<Int64, ContactItemJson>
{
	public required PersonListApiCache Cache { protected get; init; }

	/// <summary>
	/// Items come through SafeGetAsync, one per listed person.
	/// </summary>
	protected override IAsyncEnumerable<ContactItemJson> GetValuesAsync
	(
		ApiClient ApiClient
	) => ApiCacheHelper.GetItemsAsync(Cache, x => ApiClient.ContactItem.SafeGetAsync(x));
}
