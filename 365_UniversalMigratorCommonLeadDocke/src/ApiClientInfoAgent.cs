/*
 * Resolves the current user behind each authenticated LeadDocket client, rejects client sets that
 * span several shard hosts or that share a user, then orders the clients by user id and logs each
 * authenticated user.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeadDocket;

namespace UniversalMigrator.Common.LeadDocket.Agents;

public class ApiClientInfoAgent(IEnumerable<AuthenticationAgentResults<ApiClient>> ApiClientResults) : ApiClientInfoAgent<UserJson, ApiClient, ApiClient, UniversalMigrator.Common.LeadDocket.Agents.ApiClientInfoResults, ApiClientInfoAgentOptions>(ApiClientResults)
{
	public required Authorization_Scope<string> Authorization_Scope { protected get; init; }



	protected override async Task<UserJson> GetUserAsync(ApiClient ApiClient)
	{
		return await ApiClient.User.GetCurrentUserAsync().DefaultAwait();
	}

	protected override async IAsyncEnumerable<object> ValidateAsync(ApiClientInfoResults ValidApiClients)
	{
		// Host names are compared ignoring case, so two clients whose hosts differ only in letter
		// case count as one shard.
		if (ValidApiClients.ByClient.Keys.Select(x => x.Shard.ApiHost.HostName).Distinct(StringComparer.InvariantCultureIgnoreCase).ToList().Count > 1)
		{
			this.AgentLogger.AuthenticationError_DifferentShards();
		}
		else if (ValidApiClients.ByClient.Values.Select(x => x).Distinct().ToList().Count != ValidApiClients.ByClient.Count)
		{
			// Reached when there are fewer distinct user values than client entries, meaning two
			// clients resolved to the same user.
			this.AgentLogger.AuthenticationError_DuplicateAuthentication();
		}
		else
		{
			yield return ValidApiClients;
			yield break;
		}

		// After either error is logged nothing is yielded, so no validated results come out.
		yield break;
	}

	protected override async Task<ImmutableArray<ApiClient>> PrioritizeApiClients(ImmutableDictionary<ApiClient, UserJson> ByClient, ImmutableDictionary<UserJson, ApiClient> ByUser)
	{
		// IsAdmin is always false, so the order is by user Id ascending: users with ids 7 and 3
		// give the client for 3 first.
		var results = ByUser
			.Select(x => new { x, IsAdmin = false })
			.OrderByDescending(x => x.IsAdmin)
			.ThenBy(x => x.x.Key.Id)
			.Select(x => x.x.Value);

		return results.ToImmutableArray();
	}

	protected override async Task LogAuthenticatedUsersAsync(ImmutableDictionary<ApiClient, UserJson> ByClient, ImmutableDictionary<UserJson, ApiClient> ByUser)
	{
		foreach (var (User, ApiClient) in ByUser)
		{
			// Writes one entry per user, including the email, the shard and the access token.
			this.AgentLogger.Authenticated(x => x
				.WithEmail(User.Email)
				.WithShard(ApiClient.Shard)
				.WithAccessToken(ApiClient.AccessToken)
			);
		}
	}
}
