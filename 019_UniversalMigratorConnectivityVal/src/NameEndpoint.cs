/*
 * Lists names by continuation-token paging: GetPageAsync requests one page of Names/ for a given
 * token, GetPageWalker wraps it in a LinearCursorWalker, and ListAsync turns that walker into a
 * stream of items.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.Valravik;

public class NameEndpoint : Endpoint<NameJson,NameJson>
{
	protected override string ListUriFragment() =>
		"Names/";

	public override IAsyncEnumerable<NameJson> ListAsync(CancellationToken Token = default) =>
		GetPageWalker().AsItems(Token);

	public LinearCursorWalker<string,NameJson> GetPageWalker() =>
		GetPageWalker<NameJson>(GetPageAsync);

	public Task<ContinuationResponseJson<NameJson>> GetPageAsync(string? Continuation, CancellationToken Token = default) =>
		GetContinuationPageAsync<NameJson>(null, ListUriFragment(), Continuation, Token);
}
