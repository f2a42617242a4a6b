// Stands in for Box.Sdk.Gen.Managers IFilesManager and its parameters (Box.Sdk.Gen, not served):
// GET /files/{id} and PUT /files/{id} of Box's REST API.
using System.Text.Json.Serialization;
using Box.Sdk.Gen.Internal;
using Box.Sdk.Gen.Schemas;
using static Box.Sdk.Gen.Internal.BoxNetwork;

namespace Box.Sdk.Gen.Managers;

/// <summary>
/// Reads or renames one file through the shared BoxNetwork.
/// </summary>
public interface IFilesManager
{
	Task<FileFull> GetFileByIdAsync(string fileId, GetFileByIdQueryParams? queryParams = default, GetFileByIdHeaders? headers = default, CancellationToken cancellationToken = default);

	Task<FileFull> UpdateFileByIdAsync(string fileId, UpdateFileByIdRequestBody? requestBody = default, UpdateFileByIdQueryParams? queryParams = default, UpdateFileByIdHeaders? headers = default, CancellationToken cancellationToken = default);
}

internal sealed class FilesManager(BoxNetwork Network) : IFilesManager
{
	public Task<FileFull> GetFileByIdAsync(string fileId, GetFileByIdQueryParams? queryParams = default, GetFileByIdHeaders? headers = default, CancellationToken cancellationToken = default)
		=> Network.SendAsync<FileFull>(() => new HttpRequestMessage(HttpMethod.Get, Url(ApiUrl, $"/files/{Uri.EscapeDataString(fileId)}", ("fields", Fields(queryParams?.Fields)))).With(headers), cancellationToken);

	/// <summary>
	/// queryParams is ignored here; the real SDK sends its fields in the query.
	/// </summary>
	public Task<FileFull> UpdateFileByIdAsync(string fileId, UpdateFileByIdRequestBody? requestBody = default, UpdateFileByIdQueryParams? queryParams = default, UpdateFileByIdHeaders? headers = default, CancellationToken cancellationToken = default)
		=> Network.SendAsync<FileFull>(() => new HttpRequestMessage(HttpMethod.Put, Url(ApiUrl, $"/files/{Uri.EscapeDataString(fileId)}")).With(headers).With(JsonContent(requestBody ?? new())), cancellationToken);
}

public class GetFileByIdQueryParams
{
	public IReadOnlyList<string>? Fields { get; init; }
}

public class GetFileByIdHeaders(Dictionary<string, string?>? extraHeaders = default) : BoxHeaders(extraHeaders);

public class UpdateFileByIdRequestBody
{
	/// <summary>
	/// Only the name is sent here; the real body also has description, parent and more.
	/// </summary>
	[JsonPropertyName("name")]
	public string? Name { get; init; }
}

public class UpdateFileByIdQueryParams
{
}

public class UpdateFileByIdHeaders(Dictionary<string, string?>? extraHeaders = default) : BoxHeaders(extraHeaders);
