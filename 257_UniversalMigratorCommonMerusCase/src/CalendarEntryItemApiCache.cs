/*
 * Fills a dictionary cache of calendar entry items keyed by Int64, fetching each entry named in
 * the calendar entry list cache through the API client.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Connectivity.MerusCase;

namespace UniversalMigrator.Common.MerusCase.Caching;

public class CalendarEntryItemApiCache : DictionaryApiCache<Int64, CalendarEntryItemJson>
{
	public required CalendarEntryListApiCache Cache { protected get; init; }

	protected override IAsyncEnumerable<CalendarEntryItemJson> GetValuesAsync
	(
		ApiClient ApiClient
	) => ApiCacheHelper.GetItemsAsync(Cache, x => ApiClient.CalendarEntryItem.SafeGetAsync(x));
}
