/*
 * Builds the calendar entry category items by taking each key from the category list cache and
 * fetching that item through the API client's category item endpoint.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Connectivity.MerusCase;

namespace UniversalMigrator.Common.MerusCase.Caching;

public class CalendarEntryCategoryItemApiQuery : ApiQuery<CalendarEntryCategoryItemJson>
{
	public required CalendarEntryCategoryListApiCache Cache { protected get; init; }

	protected override IAsyncEnumerable<CalendarEntryCategoryItemJson> GetValuesAsync
	(
		ApiClient ApiClient,
		CancellationToken Token
	) => ApiCacheHelper.GetItemsAsync(Cache, x => ApiClient.CalendarEntryCategoryItem.SafeGetAsync(x));
}
