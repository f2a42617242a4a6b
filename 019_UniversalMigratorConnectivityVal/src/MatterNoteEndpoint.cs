/*
 * Lists one matter's notes by continuation-token paging: GetPageAsync fetches one page for a
 * token, GetPageWalker wraps it in a LinearCursorWalker, and ListAsync flattens that walker into
 * items.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.Valravik;

public class MatterNoteEndpoint : Endpoint<MatterNoteJson,MatterNoteJson>
{
	public required string MatterId { get; init; }

	/// <summary>
	/// For MatterId "M1" this yields "Matters/M1/Notes/".
	/// </summary>
	protected override string ListUriFragment() =>
		"Matters/"+MatterId+"/Notes/";

	public override IAsyncEnumerable<MatterNoteJson> ListAsync(CancellationToken Token = default) =>
		GetPageWalker().AsItems(Token);

	public LinearCursorWalker<string,MatterNoteJson> GetPageWalker() =>
		GetPageWalker<MatterNoteJson>(GetPageAsync);

	public Task<ContinuationResponseJson<MatterNoteJson>> GetPageAsync(string? Continuation, CancellationToken Token = default) =>
		GetContinuationPageAsync<MatterNoteJson>(null, ListUriFragment(), Continuation, Token);
}
