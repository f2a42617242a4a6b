/*
 * Lists calendar events across all users by walking a fixed date range in pages, sending every
 * user's filter together in each page request and streaming out whatever the walker yields.
 */
using System.Collections.Immutable;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.FirmCentral;
using UniversalMigrator.Connectivity.FirmCentral.Calendar.Events;
using UniversalMigrator.Connectivity.FirmCentral.Users.List;


namespace UniversalMigrator.Extract.FirmCentral.Agents;


internal class EventApiQuery_ByAll
	: ApiQuery<EventJson>
{
	public required UserApiCache Users { protected get; init; }


	protected override async IAsyncEnumerable<EventJson> GetValuesAsync(ApiClient ApiClient, CancellationToken Token)
	{
		// Built once before walking, so every page request reuses this same array; users whose
		// filter comes out blank are left out.
		var Filters = Users.SafeValues
			.Select(x => CalendarEntryFilterJson.From(x))
			.WhereIsNotBlank()
			.ToImmutableArray();


		var Walker = new ConcurrentDateRangeWalker<EventJson, string>
		{
			Threads = AgentConcurrency.WebRequests,
			GetId = x => x.Id.Coalesce(),


			Range = new DateRange
			{
				From = new DateTimeOffset(2015, 1, 1, 0, 0, 0, TimeSpan.Zero),
				Till = new DateTimeOffset(2035, 1, 1, 0, 0, 0, TimeSpan.Zero)
			},


			GetPageAsync = async x => new()
			{
				Values = (await ApiClient.CalendarEntries.ListAsync(filters: Filters, startDate: x.Page.From, endDate: x.Page.Till, Token: x.Token).ToListAsync().DefaultAwait()).ToImmutableArray()
			}
		};


		await foreach (var Event in Walker.AsItems(Token).DefaultAwait())
			yield return Event;
	}
}
