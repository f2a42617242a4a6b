/*
 * Downloads a node's current content into a temporary file with an authenticated GET on its
 * content path. A failed download becomes an API error and never a null result.
 */
namespace UniversalMigrator.Connectivity.Alfresco;

public class DownloadNodeEndpoint : DownloadEndpoint
{
	public required string NodeId { get; init; }

	protected override async Task<TemporaryFile> DownloadInternalAsync(CancellationToken Token)
	{
		string? Url = ApiClient.Shard.ApiHost.AbsoluteUri($"nodes/{NodeId}/content");
		IHttpRequestMessageBuilder Builder = ApiClient.AuthenticatedBuilder.HttpGet().Uri(Url);
		using HttpResponseMessage Response = await ApiClient.BlobSender.SendAsync(Builder, Token);
		TemporaryFile? Result = await Response.ReadSuccessAsTemporaryFileAsync(Token);
		// A null file sends control to the error path, where the body is read as response JSON and
		// its error is passed to ThrowApiException.
		if (Result is null)
		{
			ThrowApiException((await AcceptJsonAsync<ResponseJson>(Response, Token))?.Error);
			// Reached only if ThrowApiException returns, so a null file is never handed back.
			throw new InvalidOperationException("Unexpected empty response.");
		}
		return Result;
	}
}
