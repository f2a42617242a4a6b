using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LexWorkplace;

namespace UniversalMigrator.Common.LexWorkplace.Agents;

/// <summary>
/// Looks up the user behind each signed-in client and hands the clients on, the first one as the
/// default.
/// </summary>
public class ApiClientInfoAgent(IEnumerable<AuthenticationAgentResults<ApiClient>> ApiClientResults) : ApiClientInfoAgent<UserJson, ApiClient, ApiClient, ApiClientInfoResults, ApiClientInfoAgentOptions>(ApiClientResults)
{
	protected override async Task<UserJson?> GetUserAsync(ApiClient ApiClient) => await ApiClient.User.GetCurrentUserAsync().DefaultAwait();

	/// <summary>
	/// Clients on more than one shard, or two clients of one user, are refused: nothing is handed on.
	/// </summary>
	protected override async IAsyncEnumerable<object> ValidateAsync(ApiClientInfoResults ValidApiClients)
	{
		if (ValidApiClients.ByClient.Keys.Select(x => x.Shard.ApiHost.HostName).Distinct(StringComparer.InvariantCultureIgnoreCase).Count() > 1)
		{
			AgentLogger.AuthenticationError_DifferentShards();
		}
		else if (ValidApiClients.ByClient.Values.Distinct().Count() != ValidApiClients.ByClient.Count)
		{
			AgentLogger.AuthenticationError_DuplicateAuthentication();
		}
		else
		{
			yield return ValidApiClients;
		}
	}

	/// <summary>
	/// Clients in the order of their users' ids.
	/// </summary>
	protected override async Task<ImmutableArray<ApiClient>> PrioritizeApiClients(ImmutableDictionary<ApiClient, UserJson> ByClient, ImmutableDictionary<UserJson, ApiClient> ByUser) =>
		[.. ByUser.OrderBy(x => x.Key.Id).Select(x => x.Value)];

	protected override async Task LogAuthenticatedUsersAsync(ImmutableDictionary<ApiClient, UserJson> ByClient, ImmutableDictionary<UserJson, ApiClient> ByUser)
	{
		foreach (var (User, ApiClient) in ByUser)
		{
			AgentLogger.Authenticated(x => x
				.WithEmail(User.Name)
				.WithShard(ApiClient.Shard)
				.WithAccessToken(ApiClient.AccessToken)
			);
		}
	}
}
