/*
 * Works with documents in a file cabinet: reads one document's metadata, lists a cabinet's
 * documents page by page, follows a document's all-versions link and downloads a document's
 * content into a temporary file. Every call builds an authenticated GET from the shard's web host.
 * A blank cabinet id, a missing document id or a missing link skips the request and yields null.
 * GetQueryAsync wraps GetPageAsync in a concurrent page walker that turns page numbers into skip
 * and take values.
 */
using System;
using System.Collections.Immutable;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.DocuWare;

public class DocumentFileEndpoint : Endpoint<DocumentFileJson>
{
	/// <summary>
	/// Takes the cabinet and id from the record, so a null record or missing fields end in the null
	/// result of the other overload.
	/// </summary>
	public Task<TemporaryFile?> DownloadAsync(DocumentFileJson? Input, CancellationToken Token = default)
	{
		string? Cabinet = Input?.FileCabinetId;
		long? DocumentId = Input?.Id;
		return DownloadAsync(Cabinet, DocumentId, Token);
	}

	public async Task<TemporaryFile?> DownloadAsync(string? CabinetId, long? DocumentId, CancellationToken Token = default)
	{
		TemporaryFile? Result = null;
		if (CabinetId.IsNotBlank() && DocumentId.HasValue)
		{
			// Same path as GetAsync, but with content_disposition=Attachment and no JSON Accept
			// header; the body is read as file content.
			string Url = ApiClient.Shard.WebHost.AbsoluteUri($"FileCabinets/{CabinetId}/Documents/{DocumentId}", [("content_disposition", "Attachment")]);
			IHttpRequestMessageBuilder Request = ApiClient.AuthenticatedBuilder.HttpGet()
				.Uri(Url);
			using HttpResponseMessage Response = await GetResponseAsync(ApiClient.DefaultSender, Request, Token);
			Result = await Response.ReadSuccessAsTemporaryFileAsync(Token);
		}
		return Result;
	}

	public System.Net.Http.ConcurrentPageWalker<long, DocumentFileJson> GetQueryAsync(string Cabinet) => new()
	{
		StartPage = 0,
		PageSize = 100,
		GetPageAsync = async x =>
		{
			// Page numbers become skip offsets: page 3 with the page size of 100 skips 300
			// documents and takes the next 100.
			var Response = await GetPageAsync(Cabinet, (x.Page * x.PageSize), x.PageSize, x.Token);
			return new()
			{
				Values = Response,
			};
		},
	};

	public Task<ImmutableArray<DocumentFileJson>?> GetVersionsAsync(DocumentFileJson? Root, CancellationToken Token = default)
	{
		// Versions are reached through the document's ALLVERSIONS link; a missing record, link map
		// or link leaves the fragment null, and the result null.
		string? Fragment = Root?.Links?.TryGetValue("ALLVERSIONS")?.Href;
		return GetVersionsAsync(Fragment, Token);
	}

	private async Task<ImmutableArray<DocumentFileJson>?> GetVersionsAsync(string? Fragment, CancellationToken Token = default)
	{
		ImmutableArray<DocumentFileJson>? Result = null;
		if (Fragment.IsNotBlank())
		{
			// The link href is resolved against the shard's web host, like the paths built in the
			// other methods.
			string Url = ApiClient.Shard.WebHost.AbsoluteUri(Fragment);
			IHttpRequestMessageBuilder Request = ApiClient.AuthenticatedBuilder.HttpGet()
				.Uri(Url)
				.AcceptJson();
			ItemsListResponseJson<DocumentFileJson>? Response = await AcceptJsonAsync<ItemsListResponseJson<DocumentFileJson>>(ApiClient.DefaultSender, Request, Token);
			Result = Response?.Items;
		}
		return Result;
	}

	/// <summary>
	/// Returns the document's JSON metadata; a blank cabinet id or missing document id sends no
	/// request and returns null.
	/// </summary>
	public async Task<DocumentFileJson?> GetAsync(string CabinetId, long? DocumentId, CancellationToken Token = default)
	{
		DocumentFileJson? Result = null;
		if (CabinetId.IsNotBlank() && DocumentId.HasValue)
		{

			string Url = ApiClient.Shard.WebHost.AbsoluteUri($"FileCabinets/{CabinetId}/Documents/{DocumentId}");
			IHttpRequestMessageBuilder Request = ApiClient.AuthenticatedBuilder.HttpGet()
				.Uri(Url)
				.AcceptJson();
			Result = await AcceptJsonAsync<DocumentFileJson>(ApiClient.DefaultSender, Request, Token);
		}
		return Result;
	}

	public async Task<ImmutableArray<DocumentFileJson>?> GetPageAsync(string Cabinet, Int32 Skip, Int32 Take, CancellationToken Token = default)
	{
		ImmutableArray<DocumentFileJson>? Result = null;
		if (Cabinet.IsNotBlank())
		{
			// skip and take go into the query string, so Skip 200 with Take 100 asks for up to 100
			// documents after the first 200.
			string Url = ApiClient.Shard.WebHost.AbsoluteUri($"FileCabinets/{Cabinet}/Documents", [("skip", $"{Skip}"), ("take", $"{Take}")]);
			IHttpRequestMessageBuilder Request = ApiClient.AuthenticatedBuilder.HttpGet()
				.Uri(Url)
				.AcceptJson();
			ItemsListResponseJson<DocumentFileJson>? Response = await AcceptJsonAsync<ItemsListResponseJson<DocumentFileJson>>(ApiClient.DefaultSender, Request, Token);
			Result = Response?.Items;
		}
		return Result;
	}
}
