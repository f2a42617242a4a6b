/*
 * Downloads the file named by a video download entry's link into a temporary file, sending an
 * unauthenticated GET through the API client's default sender.
 */
using System.Net.Http;

namespace UniversalMigrator.Connectivity.Vimeo;

public class DocumentVersionEndpoint : Endpoint
{
	public async Task<TemporaryFile?> DownloadAsync(VideoJsonDownload? Version, CancellationToken Token = default)
	{
		TemporaryFile? ret = null;
		string? DownloandUri = Version?.Link;
		// A null or blank link returns null without sending any request.
		if (DownloandUri is not null && DownloandUri.IsNotBlank())
		{
			IHttpRequestMessageBuilder RequestBuilder = ApiClient.UnauthenticatedBuilder.HttpGet().Uri(DownloandUri);
			HttpResponseMessage Response = await ApiClient.DefaultSender.SendAsync(RequestBuilder, Token);
			ret = await Response.ReadSuccessAsTemporaryFileAsync(Token);
		}

		return ret;
	}
}
