/*
 * Lists one user's Honeybook calendar entries. GetValuesAsync computes the configured date range
 * on each call and passes the user's id and the range's From and Till bounds to the client's
 * calendar listing. It returns the result as an async sequence that observes the given token.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Honeybook;

namespace UniversalMigrator.Common.Honeybook.Caching;

/// <summary>
/// Reads the signed-in user's calendar over the configured date range.
/// </summary>
public class CalendarApiQuery : ApiQuery<CalendarJson>
{
	public required Include_CalendarEntry_DateRange DateRange { protected get; init; }

	protected override IAsyncEnumerable<CalendarJson> GetValuesAsync(ApiClient ApiClient, UserJson User, CancellationToken Token)
	{
		var Range = DateRange.DateRange_Computed();

		return ApiClient.ListCalendarEntry(User.Id, Range.From, Range.Till).ListAsync(Token);
	}
}
