/*
 * Reads single tasks from Tasks/{Id} and lists tasks by numbered pages: GetPageAsync posts an
 * empty JSON object to Tasks/List, GetPageWalker wraps it in a ConcurrentPageWalker, and ListAsync
 * streams that walker's items.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.Valravik;

public class TaskEntryEndpoint : Endpoint<TaskEntryGetJson,TaskEntryListJson>
{
	protected override string GetUriFragment(string Id) =>
		"Tasks/"+Id;

	public override IAsyncEnumerable<TaskEntryListJson> ListAsync(CancellationToken Token = default) =>
		GetPageWalker().AsItems(Token);

	public ConcurrentPageWalker<string,TaskEntryListJson> GetPageWalker() =>
		GetPageWalker<TaskEntryListJson>(GetPageAsync,0,50);

	public Task<PayloadResponseJson<TaskEntryListJson>> GetPageAsync(long Page, long PageSize, CancellationToken Token = default)
	{
		// For Page 2 and PageSize 50 the path is "Tasks/List?Page=2&PageSize=50".
		string Url=AbsoluteUri($"Tasks/List?Page={Page}&PageSize={PageSize}");
		IHttpRequestMessageBuilder Request =
			ApiClient!.AuthenticatedBuilder.HttpPost().Uri(Url)
			.JsonContent(new object());
		return GetPayloadPageAsync<TaskEntryListJson>(null,Request,Token);
	}
}
