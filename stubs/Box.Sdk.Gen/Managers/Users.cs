// Stands in for Box.Sdk.Gen.Managers IUsersManager and its parameters (Box.Sdk.Gen, not served):
// GET /users/me, GET /users, POST /users and PUT /users/{id} of Box's REST API.
using System.Text.Json.Serialization;
using Box.Sdk.Gen.Internal;
using Box.Sdk.Gen.Schemas;
using static Box.Sdk.Gen.Internal.BoxNetwork;

namespace Box.Sdk.Gen.Managers;

public interface IUsersManager
{
	Task<UserFull> GetCurrentUserAsync(GetUserMeQueryParams? queryParams = default, GetUserMeHeaders? headers = default, CancellationToken cancellationToken = default);

	Task<Users> GetUsersAsync(GetUsersQueryParams? queryParams = default, GetUsersHeaders? headers = default, CancellationToken cancellationToken = default);

	Task<UserFull> CreateUserAsync(CreateUserRequestBody requestBody, CreateUserQueryParams? queryParams = default, CreateUserHeaders? headers = default, CancellationToken cancellationToken = default);

	Task<UserFull> UpdateUserByIdAsync(string userId, UpdateUserByIdRequestBody? requestBody = default, UpdateUserByIdQueryParams? queryParams = default, UpdateUserByIdHeaders? headers = default, CancellationToken cancellationToken = default);
}

internal sealed class UsersManager(BoxNetwork Network) : IUsersManager
{
	public Task<UserFull> GetCurrentUserAsync(GetUserMeQueryParams? queryParams = default, GetUserMeHeaders? headers = default, CancellationToken cancellationToken = default)
		=> Network.SendAsync<UserFull>(() => new HttpRequestMessage(HttpMethod.Get, Url(ApiUrl, "/users/me", ("fields", Fields(queryParams?.Fields)))).With(headers), cancellationToken);

	public Task<Users> GetUsersAsync(GetUsersQueryParams? queryParams = default, GetUsersHeaders? headers = default, CancellationToken cancellationToken = default)
		=> Network.SendAsync<Users>(() => new HttpRequestMessage(HttpMethod.Get, Url(ApiUrl, "/users",
			("fields", Fields(queryParams?.Fields)),
			("offset", queryParams?.Offset?.ToString()),
			("limit", queryParams?.Limit?.ToString()))).With(headers), cancellationToken);

	/// <summary>
	/// Here and in UpdateUserByIdAsync the query parameters are dropped, and their classes have no
	/// members, where the SDK sends a fields list.
	/// </summary>
	public Task<UserFull> CreateUserAsync(CreateUserRequestBody requestBody, CreateUserQueryParams? queryParams = default, CreateUserHeaders? headers = default, CancellationToken cancellationToken = default)
		=> Network.SendAsync<UserFull>(() => new HttpRequestMessage(HttpMethod.Post, Url(ApiUrl, "/users")).With(headers).With(JsonContent(requestBody)), cancellationToken);

	public Task<UserFull> UpdateUserByIdAsync(string userId, UpdateUserByIdRequestBody? requestBody = default, UpdateUserByIdQueryParams? queryParams = default, UpdateUserByIdHeaders? headers = default, CancellationToken cancellationToken = default)
		=> Network.SendAsync<UserFull>(() => new HttpRequestMessage(HttpMethod.Put, Url(ApiUrl, $"/users/{Uri.EscapeDataString(userId)}")).With(headers).With(JsonContent(requestBody ?? new())), cancellationToken);
}

public class GetUserMeQueryParams
{
	public IReadOnlyList<string>? Fields { get; init; }
}

public class GetUserMeHeaders(Dictionary<string, string?>? extraHeaders = default) : BoxHeaders(extraHeaders);

public class GetUsersQueryParams
{
	public IReadOnlyList<string>? Fields { get; init; }

	public long? Offset { get; init; }

	public long? Limit { get; init; }
}

public class GetUsersHeaders(Dictionary<string, string?>? extraHeaders = default) : BoxHeaders(extraHeaders);

/// <summary>
/// The SDK's create body takes many more settings, such as role and language; only these four reach
/// the request here.
/// </summary>
public class CreateUserRequestBody(string name)
{
	[JsonPropertyName("name")]
	public string Name { get; } = name;

	[JsonPropertyName("login")]
	public string? Login { get; init; }

	[JsonPropertyName("job_title")]
	public string? JobTitle { get; init; }

	[JsonPropertyName("phone")]
	public string? Phone { get; init; }
}

public class CreateUserQueryParams
{
}

public class CreateUserHeaders(Dictionary<string, string?>? extraHeaders = default) : BoxHeaders(extraHeaders);

/// <summary>
/// Only status can be sent; the SDK's update body also carries name, login, role and other user
/// settings.
/// </summary>
public class UpdateUserByIdRequestBody
{
	[JsonPropertyName("status")]
	public StringEnum<UpdateUserByIdRequestBodyStatusField>? Status { get; init; }
}

public enum UpdateUserByIdRequestBodyStatusField
{
	Active,
	Inactive,
	CannotDeleteEdit,
	CannotDeleteEditUpload,
}

public class UpdateUserByIdQueryParams
{
}

public class UpdateUserByIdHeaders(Dictionary<string, string?>? extraHeaders = default) : BoxHeaders(extraHeaders);
