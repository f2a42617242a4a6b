/*
 * Lists a user's calendar items between From and Till by handing the whole range to a date-range
 * walker. The walker calls back into GetPageAsync for each sub-range and is itself returned as the
 * async sequence.
 */
using System.Net.Http;
using System.Runtime.CompilerServices;

namespace UniversalMigrator.Connectivity.Honeybook;

public class CalendarListEndpoint : GetListEndpoint<CalendarJson>
{
	public required string User_Id { get; init; }

	public required DateTimeOffset From { get; init; }

	public required DateTimeOffset Till { get; init; }

	protected override IAsyncEnumerable<CalendarJson> ListInternalAsync(CancellationToken Token)
	{
		var Walker = new ConcurrentDateRangeWalker<CalendarJson, string>();

		Walker.Range = new DateRange()
		{
			From = From,
			Till = Till,
		};

		// Each callback receives x.Page with its own From and Till bounds, and a null result from
		// GetPageAsync becomes null Values.
		Walker.GetPageAsync = async (x) =>
		{
			var Series = await GetPageAsync(x.Page.From, x.Page.Till, x.Token);

			return new GetPageResponse<CalendarJson>()
			{
				Values = Series,
			};
		};

		return Walker;
	}

	protected async Task<ImmutableArray<CalendarJson>?> GetPageAsync(DateTimeOffset From, DateTimeOffset Till, CancellationToken Token)
	{
		var FromFormatted = From.Format().AsIso8601();
		var TillFormatted = Till.Format().AsIso8601();

		var Uri = $"{Urls.Honeybook.Get.Calendar_Items(User_Id)}?from={FromFormatted}&till={TillFormatted}";

		var Response = await GetJsonAsync<GetCalendarItemsPageResponseJson>(Uri, Token);

		return Response?.Calendar_Items;
	}
}
