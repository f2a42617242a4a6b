// Stands in for Box.Sdk.Gen.Managers IGroupsManager and its parameters (Box.Sdk.Gen, not served):
// GET /groups and POST /groups of Box's REST API.
using System.Text.Json.Serialization;
using Box.Sdk.Gen.Internal;
using Box.Sdk.Gen.Schemas;
using static Box.Sdk.Gen.Internal.BoxNetwork;

namespace Box.Sdk.Gen.Managers;

public interface IGroupsManager
{
	Task<Groups> GetGroupsAsync(GetGroupsQueryParams? queryParams = default, GetGroupsHeaders? headers = default, CancellationToken cancellationToken = default);

	Task<GroupFull> CreateGroupAsync(CreateGroupRequestBody requestBody, CreateGroupQueryParams? queryParams = default, CreateGroupHeaders? headers = default, CancellationToken cancellationToken = default);
}

internal sealed class GroupsManager(BoxNetwork Network) : IGroupsManager
{
	public Task<Groups> GetGroupsAsync(GetGroupsQueryParams? queryParams = default, GetGroupsHeaders? headers = default, CancellationToken cancellationToken = default)
		=> Network.SendAsync<Groups>(() => new HttpRequestMessage(HttpMethod.Get, Url(ApiUrl, "/groups",
			("fields", Fields(queryParams?.Fields)),
			("offset", queryParams?.Offset?.ToString()),
			("limit", queryParams?.Limit?.ToString()))).With(headers), cancellationToken);

	/// <summary>
	/// Takes the query parameters and drops them, and CreateGroupQueryParams has no members; the
	/// SDK's version sends its Fields list as the fields query of POST /groups.
	/// </summary>
	public Task<GroupFull> CreateGroupAsync(CreateGroupRequestBody requestBody, CreateGroupQueryParams? queryParams = default, CreateGroupHeaders? headers = default, CancellationToken cancellationToken = default)
		=> Network.SendAsync<GroupFull>(() => new HttpRequestMessage(HttpMethod.Post, Url(ApiUrl, "/groups")).With(headers).With(JsonContent(requestBody)), cancellationToken);
}

public class GetGroupsQueryParams
{
	public IReadOnlyList<string>? Fields { get; init; }

	public long? Offset { get; init; }

	public long? Limit { get; init; }
}

public class GetGroupsHeaders(Dictionary<string, string?>? extraHeaders = default) : BoxHeaders(extraHeaders);

public class CreateGroupRequestBody(string name)
{
	[JsonPropertyName("name")]
	public string Name { get; } = name;
}

public class CreateGroupQueryParams
{
}

public class CreateGroupHeaders(Dictionary<string, string?>? extraHeaders = default) : BoxHeaders(extraHeaders);
