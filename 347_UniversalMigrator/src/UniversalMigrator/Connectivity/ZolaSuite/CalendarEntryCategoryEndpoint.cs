/*
 * Fetches all calendar entry categories in one request and streams them to the caller one at a
 * time as an async sequence.
 */
using System.Net.Http;
using System.Net.Http.Json;
using System.Net.Mime;
using UniversalMigrator.Connectivity.ZolaSuite;
using HtmlAgilityPack;
using static UniversalMigrator.Connectivity.ZolaSuite.a;

namespace UniversalMigrator.Connectivity.ZolaSuite;

public class CalendarEntryCategoryEndpoint : Endpoint, IListEndpoint<CalendarEntryCategoryJson>
{
	public async IAsyncEnumerable<CalendarEntryCategoryJson> ListAsync(
		CancellationToken Token)
	{
		string url = AbsoluteUri(en.bym());

		CalendarEntryCategoryContainerJson? container = await ApiClient.GetUriAsync<CalendarEntryCategoryContainerJson>(url, Token);

		// A null container or a null category list gives an empty sequence instead of an
		// exception, so callers simply see no items.
		foreach (CalendarEntryCategoryJson x in container?.Categories.EmptyIfNull() ?? [])
			yield return x;
	}
}
