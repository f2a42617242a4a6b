/*
 * Fills a dictionary cache of company contacts keyed by Int64 by fetching, through the contact
 * item endpoint, each company named in the company list cache.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Connectivity.MerusCase;

namespace UniversalMigrator.Common.MerusCase.Caching;

public class CompanyItemApiCache : DictionaryApiCache<Int64, ContactItemJson>
{
	public required CompanyListApiCache Cache { protected get; init; }

	protected override IAsyncEnumerable<ContactItemJson> GetValuesAsync
	(
		ApiClient ApiClient
	) => ApiCacheHelper.GetItemsAsync(Cache, x => ApiClient.ContactItem.SafeGetAsync(x));
}
