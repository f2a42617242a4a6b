/*
 * Streams a user's calendar entries for a date range by posting the range and user ids in one
 * request and yielding each entry of the response's Data; a null response or null Data is passed
 * through EmptyIfNull before the loop.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;
using System.Threading;

namespace UniversalMigrator.Connectivity.RocketMatter;

public class CalendarEntryEndpoint : Endpoint
{
	/// <summary>
	/// <b>Description:</b> Get list of user calendar entries
	/// </summary>
	[SuppressMessage("Utilities", "CheckNamespace")]
	public async IAsyncEnumerable<CalendarEntryJson> ListAsync(CalendarEntryListRequest Request, bool? ThrowOnException = null,
		CancellationToken Token = default)
	{
		var response = await ApiClient.SendResponseAsync<CalendarEntryListResponseJson>(HttpMethod.Post, a.bo.art(), new
		{
			Request.DateFrom,
			Request.DateTill,
			Request.UserIds
		}, ThrowOnException, Token).DefaultAwait();
		foreach (var entry in (response?.Data).EmptyIfNull())
			yield return entry;
	}
}
