/*
 * Downloads a Drive file in two stages. A POST starts a download operation on the server, and the
 * API client waits until that operation completes. The finished operation's response holds a URI,
 * which an authenticated GET reads into a temporary file. StartOperationAsync builds and sends the
 * first request, and DownloadAsync chains both stages, returning null when any stage yields
 * nothing.
 */
namespace UniversalMigrator.Connectivity.Google.Endpoints;

using UniversalMigrator.Connectivity.Google;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

public class DriveEntryDownloadEndpoint
: Endpoint
{
	public async Task<OperationJson?> StartOperationAsync(
		DownloadRequest Input, 
		CancellationToken Token = default)
	{
		OperationJson? ret = default(OperationJson?);

		// Validate our inputs
		string? id = Input?.FileId;
		// A null input or a blank file id skips the call entirely, so the method returns null
		// instead of throwing.
		if(id != null 
			&& id.IsNotBlank())
		{
			string url = EndpointUris.DriveEntryDownload(
				Id: id);

			Dictionary<string, string> query
			= [];

			// Only non-blank options become query parameters; for example, a revision "5" with no
			// MIME type yields just revisionId=5.
			if(Input!.RevisionId.IsNotBlank())
			{
				query["revisionId"] = Input!.RevisionId!;
			}

			if(Input!.MimeType.IsNotBlank())
			{
				query["mimeType"] = Input!.MimeType!;
			}

			string? uri 
			= this.ApiClient.Shard.ApiHost.AbsoluteUri(
				Fragment: url, 
				Query: query.Select(x => (x.Key, x.Value)));

			IHttpRequestMessageBuilder builder
			= this.ApiClient.AuthenticatedBuilder
				.HttpPost()
				.Uri(uri);
        
			ret = await this.ApiClient.DefaultSender.AcceptJsonAsync<OperationJson>(
				Message: builder,
				Token: Token
			).DefaultAwait();
		}

		return ret;
	}

	public async Task<TemporaryFile?> DownloadAsync(
		DownloadRequest Input, 
		CancellationToken Token = default)
	{
		TemporaryFile? ret = default(TemporaryFile?);

		OperationJson? op 
		= await this.StartOperationAsync(
			Input: Input,
			Token: Token)
				.DefaultAwait();

		OperationJson? get 
		= await this.ApiClient.WaitForCompletionAsync(
			Input: op,
			Token: Token)
				.DefaultAwait();
			
		// A null operation, or one with no response payload, ends here with a null result.
		JsonElement? response = get?.Response;

		if(response != null)
		{
			string? url = StaticJsonSerializer<ApiClientSerializer>.Instance
				.Deserialize<DownloadFileResponse>(response)?
				.DownloadUri;

			// Validate
			if(url != null
				&& url.IsNotBlank())
			{
				IHttpRequestMessageBuilder builder 
				= this.ApiClient.AuthenticatedBuilder
					.HttpGet()
					.Uri(url);

				using HttpResponseMessage tret 
				= await this.ApiClient.DefaultSender.SendAsync(
					builder, 
					Token).DefaultAwait();

				ret = await tret.ReadSuccessAsTemporaryFileAsync(
					Token: Token).DefaultAwait();
			}
		}

		return ret;
	}
}
