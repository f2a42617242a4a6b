/*
 * Wraps document calls. ListAsync posts a folder or matter filter and streams the entries.
 * GetDownloadUriAsync asks for a signed URL for one entry, and DownloadAsync fetches that URL
 * through the separate DocumentSender into a temporary file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.RocketMatter;

public class DocumentEndpoint
: Endpoint
{
	public async Task<TemporaryFile?> DownloadAsync(
			DocumentContentJson Input,
			bool? ThrowOnException = null,
			CancellationToken Token = default(CancellationToken)
		)
	{
		TemporaryFile? ret = null;

		var DownloadUri = await GetDownloadUriAsync(Input, ThrowOnException, Token)
			.DefaultAwait();

		// A null or blank URL skips the download, so the method returns null rather than an empty
		// file.
		if (DownloadUri.IsNotBlank())
		{
			var Request = HttpRequestMessageBuilders
				.Default
				.HttpGet()
				.Uri(DownloadUri);

			ret = await (await ApiClient.DocumentSender.SendAsync(Request, Token)
					.DefaultAwait())
				.ReadSuccessAsTemporaryFileAsync(Token)
				.DefaultAwait();
		}

		return ret;
	}

	public async Task<string?> GetDownloadUriAsync(
			DocumentContentJson Input,
			bool? ThrowOnException = null,
			CancellationToken Token = default(CancellationToken)
		)
	{
		// Asks for a signed URL for the entry's document, and returns null when no response comes
		// back.
		var Request = new
		{
			Input.DocumentId,
			Input.DocumentTypeId,
			Input.MatterId,
			Input.Path,
			UseSignedUrl = true,
		};

		var Response = await ApiClient.SendResponseAsync<
			DocumentEndpoint.GetDownloadUriResponse
		>(
			HttpMethod.Post,
			RocketMatterEndpoints.DownloadDocument,
			Request,
			ThrowOnException,
			Token)
			.DefaultAwait();

		return Response?.Url;
	}

	public async IAsyncEnumerable<DocumentContentJson> ListAsync(
			long? MatterId,
			long? FolderId = null,
			bool? ThrowOnException = null,
			CancellationToken Token = default(CancellationToken)
		)
	{
		// A MatterId of 0 is sent as null, while any other value, null included, is sent
		// unchanged.
		var EntireMatter = MatterId == 0;
		if (EntireMatter)
		{
			MatterId = null;
		}

		// A null FolderId is sent as ParentDocumentId 0. Only one request is made, capped by
		// SearchRequests.MaxItems, so no further pages are fetched.
		var request = new
		{
			Filter = new
			{
				ParentDocumentId = FolderId ?? 0,
				DocumentTyeId = 0,
				Take = SearchRequests.MaxItems,
				SortBy = "",
				SortDirection = "",
			},
			MatterId,
		};

		var Endpoint = RocketMatterEndpoints.ListDocument;

		var Response = await ApiClient.SendResponseAsync<
			DocumentContentListResponseJson
		>(
			HttpMethod.Post,
			Endpoint,
			request,
			ThrowOnException,
			Token)
			.DefaultAwait();

		foreach (var item in Response?.Data.EmptyIfNull() ?? [])
		{
			// Each returned entry is copied with ParentDocumentId set to the requested FolderId,
			// null included, which replaces whatever the service sent.
			yield return item with
			{
				ParentDocumentId = FolderId
			};
		}
	}

	private record GetDownloadUriResponse
	: DisplayRecord
	{
		public string? Url { get; init; }
		public override DisplayBuilder GetDebuggerDisplayBuilder(
				DisplayBuilder Builder
			)
		{
			return base.GetDebuggerDisplayBuilder(Builder)
				.Data.Add(Url)
				;
		}
	}
}
