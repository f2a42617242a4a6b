/*
 * Fetches dialog definitions for one file cabinet over HTTP: GetAllAsync lists the cabinet's
 * search dialogs as summaries, and GetAsync loads a single dialog in full by its id. Both build an
 * authenticated GET against the shard's web host, ask for JSON, and return the parsed result or
 * null.
 */
using System;
using System.Collections.Immutable;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.DocuWare;

public class DialogEndpoint : Endpoint<DialogSummaryJson>, IGetAllEndpoint<DialogSummaryJson>
{
	/// <summary>
	/// Required cabinet id that is placed in the path of every request this endpoint sends.
	/// </summary>
	public required string CabinetId
	{
		get;
		init;
	}

	public async Task<ImmutableArray<DialogSummaryJson>?> GetAllAsync(CancellationToken Token)
	{
		// Only dialogs of type Search are requested, so other dialog types never appear in the
		// list.
		string Url = ApiClient.Shard.WebHost.AbsoluteUri($"FileCabinets/{CabinetId}/Dialogs?dialogType=Search");
		IHttpRequestMessageBuilder Request = ApiClient.AuthenticatedBuilder.HttpGet()
			.Uri(Url)
			.AcceptJson();
		DialogListResponseJson? Response = await AcceptJsonAsync<DialogListResponseJson>(ApiClient.DefaultSender, Request, Token);
		return Response?.Dialog;
	}

	public async Task<DialogJson?> GetAsync(string Id, CancellationToken Token = default)
	{
		DialogJson? Result = null;
		// A blank id sends no request and returns null.
		if (Id.IsNotBlank())
		{
			string Url = ApiClient.Shard.WebHost.AbsoluteUri($"FileCabinets/{CabinetId}/Dialogs/{Id}");
			IHttpRequestMessageBuilder Request = ApiClient.AuthenticatedBuilder.HttpGet()
				.Uri(Url)
				.AcceptJson();
			Result = await AcceptJsonAsync<DialogJson>(ApiClient.DefaultSender, Request, Token);
		}
		return Result;
	}
}
