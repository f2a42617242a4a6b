/*
 * Reads calendar entries from the remote API, either one entry by id or one page of entry
 * summaries filtered by date range and categories. Both methods build an absolute URL and
 * deserialize the JSON response through ApiClient.
 */
using System.Collections.Immutable;
using System.Net.Http;
using System.Net.Http.Json;
using System.Net.Mime;
using UniversalMigrator.Connectivity.ZolaSuite;
using HtmlAgilityPack;
using static UniversalMigrator.Connectivity.ZolaSuite.a;

namespace UniversalMigrator.Connectivity.ZolaSuite;

public class CalendarEntryEndpoint : Endpoint
{
	public async Task<CalendarEntryJson> GetAsync(
		long Id,
		CancellationToken Token = default)
	{
		string url = AbsoluteUri($"{en.byn()}{Id}");

		return await ApiClient.GetUriAsync<CalendarEntryJson>(url, Token);
	}

	/// <summary>
	/// Formats the month, day and year separately and joins them with the same separator, so the
	/// text is always in month, day, year order.
	/// </summary>
	private static string ZolaDate(DateTimeOffset Input)
	{
		string month = Input.ToString(en.bwx());
		string day = Input.ToString(en.bwz());
		string year = Input.ToString(en.bxa());

		return $"{month}{en.bwy()}{day}{en.bwy()}{year}";
	}

	public async Task<ImmutableArray<CalendarEntrySummaryJson>?> PageAsync(
		DateTimeOffset FromDate,
		DateTimeOffset TillDate,
		IEnumerable<long> OwnerList,
		IEnumerable<long> CategoryList,
		long Page,
		long PageSize,
		CancellationToken Token = default)
	{
		// The incoming page is incremented before use, so a caller's page 0 is sent as 1.
		Page++;

		string from = ZolaDate(FromDate);
		string till = ZolaDate(TillDate);

		string categories = CategoryList.JoinComma();

		string url = AbsoluteUri($"{en.byu()}{from}{en.byp()}{till}{en.byv()}{Page}{en.byw()}{PageSize}{en.byx()}{categories}{en.byt()}");

		return await ApiClient.GetUriAsync<ImmutableArray<CalendarEntrySummaryJson>?>(url, Token);
	}
}
