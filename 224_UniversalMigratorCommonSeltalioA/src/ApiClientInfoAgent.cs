using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Seltalio;
using UniversalMigrator.Connectivity.Seltalio.Json;

namespace UniversalMigrator.Common.Seltalio.Agents;

/// <summary>
/// Reads the user behind each signed-in client and checks that all clients reach one instance as
/// different users.
/// </summary>
public class ApiClientInfoAgent(IEnumerable<AuthenticationAgentResults<ApiClient>> ApiClientResults) : ApiClientInfoAgent<UserJson, ApiClient, ApiClient, ApiClientInfoResults, ApiClientInfoAgentOptions>(ApiClientResults)
{
	protected override async Task<UserJson> GetUserAsync(ApiClient ApiClient) => await ApiClient.User.GetCurrentUserAsync().DefaultAwait();

	/// <summary>
	/// Yields nothing when the clients reach more than one instance, or when two of them signed in
	/// as the same user.
	/// </summary>
	protected override async IAsyncEnumerable<object> ValidateAsync(ApiClientInfoResults ValidApiClients)
	{
		if (ValidApiClients.ByClient.Keys.Select(x => x.InstanceUris.MyUri).Distinct(StringComparer.InvariantCultureIgnoreCase).Count() > 1)
		{
			AgentLogger.AuthenticationError_DifferentShards();
			yield break;
		}
		if (ValidApiClients.ByClient.Values.Select(x => x.Id).Distinct().Count() != ValidApiClients.ByClient.Count)
		{
			AgentLogger.AuthenticationError_DuplicateAuthentication();
			yield break;
		}
		yield return ValidApiClients;
	}

	/// <summary>
	/// Active users first, then by id, so the default client is the same from run to run.
	/// </summary>
	protected override async Task<ImmutableArray<ApiClient>> PrioritizeApiClients(ImmutableDictionary<ApiClient, UserJson> ByClient, ImmutableDictionary<UserJson, ApiClient> ByUser) => ByUser
		.OrderByDescending(x => x.Key.IsActive)
		.ThenBy(x => x.Key.Id)
		.Select(x => x.Value)
		.ToImmutableArray();

	protected override async Task LogAuthenticatedUsersAsync(ImmutableDictionary<ApiClient, UserJson> ByClient, ImmutableDictionary<UserJson, ApiClient> ByUser)
	{
		foreach (var (User, ApiClient) in ByUser)
			AgentLogger.Authenticated(x => x
				.WithEmail(User.Email)
				.WithName(User.FirstName, User.LastName)
				.WithShard(ApiClient.Shard)
				.WithAccessToken(ApiClient.AccessToken)
				.WithScope(ApiClient.InstanceUris));
	}
}

public record ApiClientInfoResults : UniversalMigrator.Agents.ApiClientInfoResults<UserJson, ApiClient>
{
	protected override Type EqualityContract => typeof(ApiClientInfoResults);

	public ApiClientInfoResults() { }

	public ApiClientInfoResults(UniversalMigrator.Agents.ApiClientInfoResults<UserJson, ApiClient> Results)
	{
		ApiClients = Results.ApiClients;
		ByClient = Results.ByClient;
		ByUser = Results.ByUser;
		ByClients = Results.ByClients;
		ByUsers = Results.ByUsers;
		DefaultClient = Results.DefaultClient;
		DefaultUser = Results.DefaultUser;
	}
}
