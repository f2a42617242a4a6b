/*
 * Lists calendar events matter by matter: each non-blank matter id in the cache gets its own list
 * request, and those streams are merged into one.
 */
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.FirmCentral;
using UniversalMigrator.Connectivity.FirmCentral.Calendar.Events;


namespace UniversalMigrator.Extract.FirmCentral.Agents;


internal class EventApiQuery_ByMatter
	: ApiQuery<EventJson>
{
	public required MatterListApiCache Cache { protected get; init; }


	protected override IAsyncEnumerable<EventJson> GetValuesAsync(ApiClient ApiClient, CancellationToken Token)
	{
		var Result =
			Cache.SafeValues.Select(x => x.Id)
				.WhereIsNotBlank()
				.Select(x => ApiClient.CalendarEntries.ListAsync(matterId: x));


		// Requests start only as the merge enumerates them, with AgentConcurrency.WebRequests as
		// its bound.
		return Result.MergeAsync(() => AgentConcurrency.WebRequests);
	}
}
