/*
 * Fetches calendar entry summaries for all cached users and categories over the configured range.
 * GetValuesAsync computes the range and copies both caches' ids once. It then gives a concurrent
 * page walker, running up to GetMaxThreads threads, a page request that sends the same range and
 * filters with each page number and size, and returns the pages' items as one sequence.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.ZolaSuite;

namespace UniversalMigrator.Common.ZolaSuite.Agents;

/// <summary>
/// The calendar entries of every user and category over the configured date range, page by page.
/// </summary>
public class CalendarEntrySummaryApiQuery : ApiQuery<CalendarEntrySummaryJson>
{
	public required Include_CalendarEntry_DateRange DateRange { protected get; init; }

	public required UserSummaryApiCache Users { protected get; init; }

	public required CalendarEntryCategoryApiCache Categories { protected get; init; }

	protected override IAsyncEnumerable<CalendarEntrySummaryJson> GetValuesAsync(ApiClient ApiClient, CancellationToken Token)
	{
		var Range = DateRange.DateRange_Computed();
		// ToList fixes the ids at this point, so ids a cache gains after this call do not enter
		// the filter of any page.
		var Owners = Users.SafeIds.ToList();
		var CategoryIds = Categories.SafeIds.ToList();

		return new ConcurrentPageWalker<CalendarEntrySummaryJson>
		{
			Threads = GetMaxThreads(),
			GetPageAsync = async x => new GetPageResponse<CalendarEntrySummaryJson>
			{
				Values = await ApiClient.CalendarEntry.PageAsync(Range.From, Range.Till, Owners, CategoryIds, x.Page, x.PageSize, x.Token).DefaultAwait(),
			},
		}.AsItems(Token);
	}
}
