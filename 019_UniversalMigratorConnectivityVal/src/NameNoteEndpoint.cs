/*
 * Lists one name's notes with a single GET rather than walking pages.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.Valravik;

public class NameNoteEndpoint
	: NameMemberEndpoint<NameNoteJson,NameNoteJson>
{
	protected override string ListUriFragment() =>
		"Names/"+NameId+"/Notes/";

	public override async IAsyncEnumerable<NameNoteJson> ListAsync(CancellationToken Token = default)
	{
		// GetPageAsync does not use the 0 page arguments; a null response or payload yields no
		// items, and each note passes through Customize so it carries NameId.
		PayloadResponseJson<NameNoteJson>? Payload=await GetPageAsync(0L,0L,Token).DefaultAwait();
		foreach (NameNoteJson Item in (Payload?.Payload).EmptyIfNull()) yield return Customize(Item);
	}

	public Task<PayloadResponseJson<NameNoteJson>> GetPageAsync(long Page, long PageSize, CancellationToken Token = default)
	{
		// Builds an authenticated GET to the absolute notes URI; ApiClient must be set before this
		// is called.
		string Url=AbsoluteUri(ListUriFragment());
		IHttpRequestMessageBuilder Request =
			ApiClient!.AuthenticatedBuilder.HttpGet().Uri(Url);
		return GetPayloadPageAsync<NameNoteJson>(null,Request,Token);
	}
}
