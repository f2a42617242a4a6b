// Stands in for Box.Sdk.Gen.Managers IFoldersManager and its parameters (Box.Sdk.Gen, not served):
// GET /folders/{id}, GET /folders/{id}/items and POST /folders of Box's REST API.
using System.Text.Json.Serialization;
using Box.Sdk.Gen.Internal;
using Box.Sdk.Gen.Schemas;
using static Box.Sdk.Gen.Internal.BoxNetwork;

namespace Box.Sdk.Gen.Managers;

/// <summary>
/// Reads a folder, lists its items or creates a folder, each through the client's shared
/// BoxNetwork.
/// </summary>
public interface IFoldersManager
{
	Task<FolderFull> GetFolderByIdAsync(string folderId, GetFolderByIdQueryParams? queryParams = default, GetFolderByIdHeaders? headers = default, CancellationToken cancellationToken = default);

	Task<Items> GetFolderItemsAsync(string folderId, GetFolderItemsQueryParams? queryParams = default, GetFolderItemsHeaders? headers = default, CancellationToken cancellationToken = default);

	Task<FolderFull> CreateFolderAsync(CreateFolderRequestBody requestBody, CreateFolderQueryParams? queryParams = default, CreateFolderHeaders? headers = default, CancellationToken cancellationToken = default);
}

internal sealed class FoldersManager(BoxNetwork Network) : IFoldersManager
{
	public Task<FolderFull> GetFolderByIdAsync(string folderId, GetFolderByIdQueryParams? queryParams = default, GetFolderByIdHeaders? headers = default, CancellationToken cancellationToken = default)
		=> Network.SendAsync<FolderFull>(() => new HttpRequestMessage(HttpMethod.Get, Url(ApiUrl, $"/folders/{Uri.EscapeDataString(folderId)}", ("fields", Fields(queryParams?.Fields)))).With(headers), cancellationToken);

	public Task<Items> GetFolderItemsAsync(string folderId, GetFolderItemsQueryParams? queryParams = default, GetFolderItemsHeaders? headers = default, CancellationToken cancellationToken = default)
		=> Network.SendAsync<Items>(() => new HttpRequestMessage(HttpMethod.Get, Url(ApiUrl, $"/folders/{Uri.EscapeDataString(folderId)}/items",
			("fields", Fields(queryParams?.Fields)),
			("offset", queryParams?.Offset?.ToString()),
			("limit", queryParams?.Limit?.ToString()))).With(headers), cancellationToken);

	/// <summary>
	/// queryParams is ignored here; the real SDK sends its fields in the query.
	/// </summary>
	public Task<FolderFull> CreateFolderAsync(CreateFolderRequestBody requestBody, CreateFolderQueryParams? queryParams = default, CreateFolderHeaders? headers = default, CancellationToken cancellationToken = default)
		=> Network.SendAsync<FolderFull>(() => new HttpRequestMessage(HttpMethod.Post, Url(ApiUrl, "/folders")).With(headers).With(JsonContent(requestBody)), cancellationToken);
}

public class GetFolderByIdQueryParams
{
	public IReadOnlyList<string>? Fields { get; init; }
}

public class GetFolderByIdHeaders(Dictionary<string, string?>? extraHeaders = default) : BoxHeaders(extraHeaders);

/// <summary>
/// The real parameters also have usemarker, marker, sort and direction.
/// </summary>
public class GetFolderItemsQueryParams
{
	public IReadOnlyList<string>? Fields { get; init; }

	public long? Offset { get; init; }

	public long? Limit { get; init; }
}

public class GetFolderItemsHeaders(Dictionary<string, string?>? extraHeaders = default) : BoxHeaders(extraHeaders);

/// <summary>
/// The real body also has folder upload e-mail and sync state.
/// </summary>
public class CreateFolderRequestBody(string name, CreateFolderRequestBodyParentField parent)
{
	[JsonPropertyName("name")]
	public string Name { get; } = name;

	[JsonPropertyName("parent")]
	public CreateFolderRequestBodyParentField Parent { get; } = parent;
}

public class CreateFolderRequestBodyParentField(string id)
{
	[JsonPropertyName("id")]
	public string Id { get; } = id;
}

public class CreateFolderQueryParams
{
}

public class CreateFolderHeaders(Dictionary<string, string?>? extraHeaders = default) : BoxHeaders(extraHeaders);
