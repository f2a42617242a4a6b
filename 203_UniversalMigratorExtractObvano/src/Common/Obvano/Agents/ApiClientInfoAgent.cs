using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Obvano;

namespace UniversalMigrator.Common.Obvano.Agents;

/// <summary>
/// Names the user behind each signed-in client; all clients must be on one site and belong to
/// different users.
/// </summary>
public class ApiClientInfoAgent(IEnumerable<AuthenticationAgentResults<ApiClient>> ApiClientResults) : ApiClientInfoAgent<UserJson, ApiClient, ApiClient, ApiClientInfoResults, ApiClientInfoAgentOptions>(ApiClientResults)
{
	protected override async Task<UserJson?> GetUserAsync(ApiClient ApiClient) =>
		await ApiClient.Users.GetCurrentUserAsync().DefaultAwait();

	protected override async IAsyncEnumerable<object?> ValidateAsync(ApiClientInfoResults ValidApiClients)
	{
		// Host names compare without regard to case, so two spellings of one site count as one.
		if (ValidApiClients.ByClient.Keys.Select(x => x.Shard.HostName).Distinct(StringComparer.InvariantCultureIgnoreCase).Count() > 1)
		{
			AgentLogger.AuthenticationError_DifferentShards();
		}
		else if (ValidApiClients.ByClient.Values.Select(x => x?.Id).Distinct().Count() != ValidApiClients.ByClient.Count)
		{
			AgentLogger.AuthenticationError_DuplicateAuthentication();
		}
		else
		{
			yield return ValidApiClients;
		}
	}

	/// <summary>
	/// The clients are taken in the order of their users' ids, so the same sign-ins always give the
	/// same default client.
	/// </summary>
	protected override async Task<ImmutableArray<ApiClient>> PrioritizeApiClients(ImmutableDictionary<ApiClient, UserJson?> ByClient, ImmutableDictionary<UserJson, ApiClient?> ByUser) =>
		[.. ByUser.OrderBy(x => x.Key.Id).Select(x => x.Value).WhereIsNotNull()];

	protected override async Task LogAuthenticatedUsersAsync(ImmutableDictionary<ApiClient, UserJson?> ByClient, ImmutableDictionary<UserJson, ApiClient?> ByUser)
	{
		foreach (var (User, ApiClient) in ByUser)
		{
			// Only a masked placeholder is logged in place of the token.
			AgentLogger.Authenticated(x => x
				.WithEmail(User.EmailAddress)
				.WithName(User.Username)
				.WithShard(ApiClient?.Shard)
				.WithAccessToken("***"));
		}
	}
}
