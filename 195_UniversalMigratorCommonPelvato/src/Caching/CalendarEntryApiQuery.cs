using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Common.Pelvato.Agents;
using UniversalMigrator.Connectivity.Pelvato;

namespace UniversalMigrator.Common.Pelvato.Caching;

/// <summary>
/// One-time entries, then recurring entries: both calendar page queries, each read through the
/// rate-limited request queue.
/// </summary>
public class CalendarEntryApiQuery : ApiQuery<string, CalendarEntryJson>
{
	protected override IAsyncEnumerable<CalendarEntryJson> GetValuesAsync(ApiClient ApiClient, CancellationToken Token)
		=> new QueryEndpoint<CalendarEntryJson>[] { ApiClient.OneTimeCalendarEntry, ApiClient.RecurringCalendarEntry }
			.ToAsyncEnumerable()
			.SelectMany(x => x.GetQuery().WithRateLimit(Concurrent_Http_Requests).AsItems(Token));
}
