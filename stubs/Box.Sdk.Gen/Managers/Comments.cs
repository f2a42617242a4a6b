// Stands in for Box.Sdk.Gen.Managers ICommentsManager and its parameters (Box.Sdk.Gen, not served):
// GET /files/{id}/comments of Box's REST API.
using Box.Sdk.Gen.Internal;
using Box.Sdk.Gen.Schemas;
using static Box.Sdk.Gen.Internal.BoxNetwork;

namespace Box.Sdk.Gen.Managers;

/// <summary>
/// Each call builds a GET for one file's comments, escaping the id, and sends it through the
/// client's shared BoxNetwork.
/// </summary>
public interface ICommentsManager
{
	Task<Comments> GetFileCommentsAsync(string fileId, GetFileCommentsQueryParams? queryParams = default, GetFileCommentsHeaders? headers = default, CancellationToken cancellationToken = default);
}

internal sealed class CommentsManager(BoxNetwork Network) : ICommentsManager
{
	public Task<Comments> GetFileCommentsAsync(string fileId, GetFileCommentsQueryParams? queryParams = default, GetFileCommentsHeaders? headers = default, CancellationToken cancellationToken = default)
		=> Network.SendAsync<Comments>(() => new HttpRequestMessage(HttpMethod.Get, Url(ApiUrl, $"/files/{Uri.EscapeDataString(fileId)}/comments",
			("fields", Fields(queryParams?.Fields)),
			("offset", queryParams?.Offset?.ToString()),
			("limit", queryParams?.Limit?.ToString()))).With(headers), cancellationToken);
}

public class GetFileCommentsQueryParams
{
	public IReadOnlyList<string>? Fields { get; init; }

	public long? Offset { get; init; }

	public long? Limit { get; init; }
}

public class GetFileCommentsHeaders(Dictionary<string, string?>? extraHeaders = default) : BoxHeaders(extraHeaders);
