// Stands in for Box.Sdk.Gen.Managers IMembershipsManager and its parameters (Box.Sdk.Gen, not
// served): GET /groups/{id}/memberships and POST /group_memberships of Box's REST API.
using System.Text.Json.Serialization;
using Box.Sdk.Gen.Internal;
using Box.Sdk.Gen.Schemas;
using static Box.Sdk.Gen.Internal.BoxNetwork;

namespace Box.Sdk.Gen.Managers;

public interface IMembershipsManager
{
	Task<GroupMemberships> GetGroupMembershipsAsync(string groupId, GetGroupMembershipsQueryParams? queryParams = default, GetGroupMembershipsHeaders? headers = default, CancellationToken cancellationToken = default);

	Task<GroupMembership> CreateGroupMembershipAsync(CreateGroupMembershipRequestBody requestBody, CreateGroupMembershipQueryParams? queryParams = default, CreateGroupMembershipHeaders? headers = default, CancellationToken cancellationToken = default);
}

internal sealed class MembershipsManager(BoxNetwork Network) : IMembershipsManager
{
	public Task<GroupMemberships> GetGroupMembershipsAsync(string groupId, GetGroupMembershipsQueryParams? queryParams = default, GetGroupMembershipsHeaders? headers = default, CancellationToken cancellationToken = default)
		=> Network.SendAsync<GroupMemberships>(() => new HttpRequestMessage(HttpMethod.Get, Url(ApiUrl, $"/groups/{Uri.EscapeDataString(groupId)}/memberships",
			("offset", queryParams?.Offset?.ToString()),
			("limit", queryParams?.Limit?.ToString()))).With(headers), cancellationToken);

	/// <summary>
	/// The query parameters are dropped here, while the SDK sends their fields list with the
	/// request.
	/// </summary>
	public Task<GroupMembership> CreateGroupMembershipAsync(CreateGroupMembershipRequestBody requestBody, CreateGroupMembershipQueryParams? queryParams = default, CreateGroupMembershipHeaders? headers = default, CancellationToken cancellationToken = default)
		=> Network.SendAsync<GroupMembership>(() => new HttpRequestMessage(HttpMethod.Post, Url(ApiUrl, "/group_memberships")).With(headers).With(JsonContent(requestBody)), cancellationToken);
}

public class GetGroupMembershipsQueryParams
{
	public long? Offset { get; init; }

	public long? Limit { get; init; }
}

public class GetGroupMembershipsHeaders(Dictionary<string, string?>? extraHeaders = default) : BoxHeaders(extraHeaders);

/// <summary>
/// Only user and group go into the body; the SDK's body also takes an optional role, so memberships
/// made here never set one.
/// </summary>
public class CreateGroupMembershipRequestBody(CreateGroupMembershipRequestBodyUserField user, CreateGroupMembershipRequestBodyGroupField group)
{
	[JsonPropertyName("user")]
	public CreateGroupMembershipRequestBodyUserField User { get; } = user;

	[JsonPropertyName("group")]
	public CreateGroupMembershipRequestBodyGroupField Group { get; } = group;
}

public class CreateGroupMembershipRequestBodyUserField(string id)
{
	[JsonPropertyName("id")]
	public string Id { get; } = id;
}

public class CreateGroupMembershipRequestBodyGroupField(string id)
{
	[JsonPropertyName("id")]
	public string Id { get; } = id;
}

public class CreateGroupMembershipQueryParams
{
}

public class CreateGroupMembershipHeaders(Dictionary<string, string?>? extraHeaders = default) : BoxHeaders(extraHeaders);
