/*
 * Checks the API clients that authenticated and returns them only if they belong together. They
 * must use one shard hostname template, compared without regard to case, and one account. No two
 * clients may resolve to users with the same Id. When a check fails, its error is logged and
 * nothing is yielded.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.AmazonS3;

namespace UniversalMigrator.Common.AmazonS3.Agents;

public class ApiClientInfoAgent(IEnumerable<AuthenticationAgentResults<ApiClient>> ApiClientResults) :
	ApiClientInfoAgent<UserJson, ApiClient, ApiClient, ApiClientInfoResults, ApiClientInfoAgentOptions>(ApiClientResults)
{
	protected override async Task<UserJson> GetUserAsync(ApiClient ApiClient)
		=> await ApiClient.Security.GetCurrentUserAsync().DefaultAwait();
	protected override async IAsyncEnumerable<object> ValidateAsync(ApiClientInfoResults ValidApiClients)
	{
		var Valid = true;
		// Valid short-circuits the later checks, so only the first failing rule is logged.
		if (Valid && ValidApiClients.ByClient.Keys.Select(x => x.Shard.HostnameTemplate).Distinct(StringComparer.InvariantCultureIgnoreCase).ToList() is { Count: > 1 })
		{
			AgentLogger.AuthenticationError_DifferentShards();
			
			Valid = false;
		}
		
		if (Valid && ValidApiClients.ByUser.Keys.Select(x => x.AccountId).Distinct(StringComparer.InvariantCultureIgnoreCase).ToList() is { Count: > 1 })
		{
			AgentLogger.AuthenticationError_DifferentOrganizations();
			
			Valid = false;
		}
		
		// ByClient values are users, so two clients that share one user Id give fewer distinct Ids
		// than entries, e.g. 2 Ids for 3 clients.
		if (Valid && ValidApiClients.ByClient.Values.Select(x => x.Id).
			Distinct().ToList() is var ApiClients &&
			ApiClients.Count != ValidApiClients.ByClient.Count)
		{
			AgentLogger.AuthenticationError_DuplicateAuthentication();
			
			Valid = false;
		}
		
		if (Valid)
			yield return ValidApiClients;
	}
	/// <summary>
	/// Clients are ordered by their user's Id, highest first, so the user with Id 7 comes before
	/// the user with Id 3.
	/// </summary>
	protected override async Task<ImmutableArray<ApiClient>> PrioritizeApiClients(ImmutableDictionary<ApiClient, UserJson> ByClient, ImmutableDictionary<UserJson, ApiClient> ByUser)
		=> ByUser.OrderByDescending(x => x.Key.Id).
		Select(x => x.Value).ToImmutableArray();
	protected override async Task LogAuthenticatedUsersAsync(ImmutableDictionary<ApiClient, UserJson> ByClient, ImmutableDictionary<UserJson, ApiClient> ByUser)
	{
		foreach (var (User, ApiClient) in ByUser)
			AgentLogger.Authenticated(x => x.WithName(User.UserId).
				WithCompany(User.AccountId).
				WithShard(ApiClient.Shard.DisplayName));
	}
}
