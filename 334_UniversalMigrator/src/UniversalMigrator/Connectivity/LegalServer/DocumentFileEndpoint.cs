/*
 * Pages through Legal Server document_file records and downloads a document's content into a
 * temporary file. Both download overloads lead to the URL version, which resolves the possibly
 * relative URL against the shard's API host and sends a GET request.
 */
using System.Net.Http;

namespace UniversalMigrator.Connectivity.LegalServer;

/// <summary>
/// Endpoint for retrieving documents from Legal Server.
/// Note: This endpoint is read-only.
/// </summary>
public class DocumentFileEndpoint : PageEndpoint<DocumentFileJson>
{
	public override Task<GetPageResponseJson<DocumentFileJson>> GetPageAsync(IQueryParameters Parameters, CancellationToken Token = default)
	{
		return GetPageAsync<DocumentFileJson>("document_file", Parameters, Token);
	}

	public Task<TemporaryFile?> DownloadAsync(DocumentFileJson? Input, CancellationToken Token = default)
	{
		return DownloadAsync(Input?.Download_Url, Token);
	}

	public async Task<TemporaryFile?> DownloadAsync(string? DownloadUrl, CancellationToken Token = default)
	{
		TemporaryFile? Retval = default;
		// A null, blank or missing URL skips the request and returns null.
		if (DownloadUrl.IsNotBlank())
		{
			var Url = ApiClient.Shard.ApiHost.AbsoluteUri(DownloadUrl);


			var Builder = ApiClient.MessageBuilder
				.HttpGet()
				.Uri(Url);

			using (var Response = await ApiClient.MessageSender.SendAsync(Builder, Token))
			{
				Retval = await Response.ReadSuccessAsTemporaryFileAsync(Token);
			}
		}
		return Retval;
	}
}
