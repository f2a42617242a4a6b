/*
 * Downloads the content of one stored version of a node, not its current content, into a temporary
 * file with an authenticated GET on that version's content path.
 */
namespace UniversalMigrator.Connectivity.Alfresco;

public class DownloadVersionEndpoint : DownloadEndpoint
{
	public required string NodeId { get; init; }

	public required string VersionId { get; init; }

	protected override async Task<TemporaryFile> DownloadInternalAsync(CancellationToken Token)
	{
		string? Url = ApiClient.Shard.ApiHost.AbsoluteUri($"nodes/{NodeId}/versions/{VersionId}/content");
		IHttpRequestMessageBuilder Builder = ApiClient.AuthenticatedBuilder.HttpGet().Uri(Url);
		using HttpResponseMessage Response = await ApiClient.BlobSender.SendAsync(Builder, Token);
		TemporaryFile? Result = await Response.ReadSuccessAsTemporaryFileAsync(Token);
		// A null file sends control to the error path, where the body is parsed as response JSON
		// and its error is given to ThrowApiException.
		if (Result is null)
		{
			ThrowApiException((await AcceptJsonAsync<ResponseJson>(Response, Token))?.Error);
			// Fallback for when ThrowApiException returns without throwing.
			throw new InvalidOperationException("Unexpected empty response.");
		}
		return Result;
	}
}
