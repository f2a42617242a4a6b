using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.PracticePanther;

namespace UniversalMigrator.Common.PracticePanther.Agents;

/// <summary>
/// Names the user behind each signed-in client; the clients must share one shard and be different
/// users.
/// </summary>
public class ApiClientInfoAgent(IEnumerable<AuthenticationAgentResults<ApiClient>> ApiClientResults) :
	ApiClientInfoAgent<UserJson, ApiClient, ApiClient, ApiClientInfoResults, ApiClientInfoAgentOptions>(ApiClientResults)
{
	protected override async Task<UserJson?> GetUserAsync(ApiClient ApiClient)
		=> await ApiClient.User.GetCurrentUserAsync().DefaultAwait();

	protected override async IAsyncEnumerable<object?> ValidateAsync(ApiClientInfoResults ValidApiClients)
	{
		// On a failure nothing is yielded, so the agents that need the clients do not run.
		if (ValidApiClients.ByClient.Keys.Select(x => x.Shard.HostName).Distinct(StringComparer.InvariantCultureIgnoreCase).Count() > 1)
		{
			AgentLogger.AuthenticationError_DifferentShards();
			yield break;
		}

		if (ValidApiClients.ByClient.Values.Select(x => x?.Id).Distinct().Count() != ValidApiClients.ByClient.Count)
		{
			AgentLogger.AuthenticationError_DuplicateAuthentication();
			yield break;
		}

		yield return ValidApiClients;
	}

	protected override async Task LogAuthenticatedUsersAsync(ImmutableDictionary<ApiClient, UserJson?> ByClient, ImmutableDictionary<UserJson, ApiClient?> ByUser)
	{
		foreach (var (User, ApiClient) in ByUser)
			AgentLogger.Authenticated(x => x.WithEmail(User.Email).WithName(User.Display_Name).WithShard(ApiClient?.Shard.Name));
	}
}

public record ApiClientInfoResults : ApiClientInfoResults<UserJson, ApiClient>
{
	public ApiClientInfoResults()
	{
	}

	/// <summary>
	/// Copies every member of a base-typed result so it can be used where this record is expected.
	/// </summary>
	public ApiClientInfoResults(ApiClientInfoResults<UserJson, ApiClient> Results)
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
