// Stands in for Box.Sdk.Gen.Managers IDownloadsManager and its parameters (Box.Sdk.Gen, not served):
// GET /files/{id}/content of Box's REST API, which leads to the file's bytes.
using Box.Sdk.Gen.Internal;
using static Box.Sdk.Gen.Internal.BoxNetwork;

namespace Box.Sdk.Gen.Managers;

public interface IDownloadsManager
{
	/// <summary>
	/// The content of the file (of the version asked for, else the current one), read as it arrives;
	/// the caller disposes it.
	/// </summary>
	Task<Stream> DownloadFileAsync(string fileId, DownloadFileQueryParams? queryParams = default, DownloadFileHeaders? headers = default, CancellationToken cancellationToken = default);
}

internal sealed class DownloadsManager(BoxNetwork Network) : IDownloadsManager
{
	public Task<Stream> DownloadFileAsync(string fileId, DownloadFileQueryParams? queryParams = default, DownloadFileHeaders? headers = default, CancellationToken cancellationToken = default)
		=> Network.SendForStreamAsync(() => new HttpRequestMessage(HttpMethod.Get, Url(ApiUrl, $"/files/{Uri.EscapeDataString(fileId)}/content", ("version", queryParams?.Version))).With(headers), cancellationToken);
}

public class DownloadFileQueryParams
{
	public string? Version { get; init; }
}

public class DownloadFileHeaders(Dictionary<string, string?>? extraHeaders = default) : BoxHeaders(extraHeaders);
