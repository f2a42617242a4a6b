// Stands in for Box.Sdk.Gen.Managers IFileVersionsManager and its parameters (Box.Sdk.Gen, not
// served): GET /files/{id}/versions of Box's REST API.
using Box.Sdk.Gen.Internal;
using Box.Sdk.Gen.Schemas;
using static Box.Sdk.Gen.Internal.BoxNetwork;

namespace Box.Sdk.Gen.Managers;

/// <summary>
/// Each call builds a GET for one file's versions, escaping the id, and sends it through the
/// client's shared BoxNetwork.
/// </summary>
public interface IFileVersionsManager
{
	Task<FileVersions> GetFileVersionsAsync(string fileId, GetFileVersionsQueryParams? queryParams = default, GetFileVersionsHeaders? headers = default, CancellationToken cancellationToken = default);
}

internal sealed class FileVersionsManager(BoxNetwork Network) : IFileVersionsManager
{
	public Task<FileVersions> GetFileVersionsAsync(string fileId, GetFileVersionsQueryParams? queryParams = default, GetFileVersionsHeaders? headers = default, CancellationToken cancellationToken = default)
		=> Network.SendAsync<FileVersions>(() => new HttpRequestMessage(HttpMethod.Get, Url(ApiUrl, $"/files/{Uri.EscapeDataString(fileId)}/versions",
			("fields", Fields(queryParams?.Fields)),
			("offset", queryParams?.Offset?.ToString()),
			("limit", queryParams?.Limit?.ToString()))).With(headers), cancellationToken);
}

public class GetFileVersionsQueryParams
{
	public IReadOnlyList<string>? Fields { get; init; }

	public long? Offset { get; init; }

	public long? Limit { get; init; }
}

public class GetFileVersionsHeaders(Dictionary<string, string?>? extraHeaders = default) : BoxHeaders(extraHeaders);
