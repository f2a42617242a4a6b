/*
 * Reads task report entries from the CloudLex API one page at a time. GetQueryAsync wraps
 * GetPageAsync in a ConcurrentPageWalker, which supplies the page number, page size and token for
 * each request.
 */
using System.Collections.Immutable;
using System.Net.Http;
using System.Threading;

namespace UniversalMigrator.Connectivity.CloudLex;

public class TaskEntryEndpoint : Endpoint<TaskEntryJson>
{
	public ConcurrentPageWalker<TaskEntryJson> GetQueryAsync()
	{
		// The walker keeps no request logic of its own; each page it asks for is handled by this
		// instance's GetPageAsync.
		var outer = new ConcurrentPageWalker<long,TaskEntryJson>();
		outer.GetPageAsync=
		async x =>
			new GetPageResponse<TaskEntryJson>{ Values= await GetPageAsync(x.Page, x.PageSize, x.Token) };
		return outer;
	}

	public async Task<ImmutableArray<TaskEntryJson>?> GetPageAsync
		(	long Page,
			long PageSize, 
			CancellationToken Token = default )
		{
			// The walker counts pages from zero and the query string counts them from one, so Page
			// 0 is sent as page=1.
			var pageOne = Page+1;
			var url = ApiClient.Shard!.ApiHost2.AbsoluteUri
				(
				 $@"task/reports/list",
				[
					($@"page", $@"{pageOne}"),
					($@"limit",$@"{PageSize}")
				]
				);
			var p = await GetJsonAsync<ImmutableArray<TaskEntryJson>?>(ApiClient.DefaultSender, url, Token);
			return p;
		}
}
