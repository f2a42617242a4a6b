/*
 * Downloads blob content in two steps: GetDownloadUriAsync sends a request and keeps only the
 * Location header of its response. DownloadContentAsync fetches that URI into a temporary file and
 * returns null when no URI is given.
 */
namespace UniversalMigrator.Connectivity.CasePeer;

public abstract class BlobEndpoint : Endpoint
{
	protected async Task<Uri?> GetDownloadUriAsync(IHttpRequestMessageBuilder Message, CancellationToken Token)
	{
		using var Response = await ApiClient.DefaultSender.SendAsync(Message, Token);
		return Response.Headers.Location;
	}

	protected async Task<TemporaryFile?> DownloadContentAsync(Uri? Uri, CancellationToken Token)
	{
		TemporaryFile? Output = null;
		if (Uri is not null)
		{
			var Message = HttpRequestMessageBuilders.Default.HttpGet()
				.Uri(Uri);
			using var Response = await ApiClient.DefaultSender.SendAsync(Message, Token);
			Output = await Response.ReadSuccessAsTemporaryFileAsync(Token);
		}

		return Output;
	}
}
