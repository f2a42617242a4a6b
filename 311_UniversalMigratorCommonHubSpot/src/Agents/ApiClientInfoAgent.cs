/*
 * Supplies the HubSpot-specific hooks for the base API client info agent. GetUserAsync fetches the
 * current user behind each authenticated client. ValidateAsync accepts the collected results only
 * if all clients share one shard host and no two clients resolve to the same user.
 * PrioritizeApiClients orders the clients, and LogAuthenticatedUsersAsync logs each user's email.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.HubSpot;

namespace UniversalMigrator.Common.HubSpot.Agents;

/// <summary>
/// ApiClientInfoAgent
/// </summary>
public class ApiClientInfoAgent(IEnumerable<AuthenticationAgentResults<ApiClient>> ApiClientResults) : UniversalMigrator.Agents.ApiClientInfoAgent<UserJson, ApiClient, ApiClient,
ApiClientInfoResults, ApiClientInfoAgentOptions>(ApiClientResults)
{
	/// <summary>
	/// GetUserAsync
	/// </summary>
	/// <param name="ApiClient">ApiClient</param>
	/// <returns>UserJson</returns>
	protected override async Task<UserJson> GetUserAsync(ApiClient ApiClient)
	{
		// CancellationToken.None is passed, so this lookup cannot be cancelled from here.
		return await ApiClient.UserData.GetCurrentUserAsync(CancellationToken.None);
	}

	/// <summary>
	/// Validate
	/// </summary>
	/// <returns>IAsyncEnumerable&lt;object&gt;</returns>
	protected async override IAsyncEnumerable<object> ValidateAsync(ApiClientInfoResults ValidApiClients)
	{
		// Host names are compared case-insensitively, so "a.example" and "A.EXAMPLE" count as one
		// shard.
		if (ValidApiClients.ByClient.Keys.Select(x => x.Shard.HostName).Distinct(StringComparer.InvariantCultureIgnoreCase).ToList().Count > 1)
		{
			AgentLogger.AuthenticationError_DifferentShards();
			yield break;
		}
		// Two clients signed in as the same user fail here: for example, three clients with user
		// Ids 7, 7 and 9 give two distinct Ids against three clients.
		if (ValidApiClients.ByClient.Values.Select(x => x.Id).Distinct().ToList().Count != ValidApiClients.ByClient.Count)
		{
			AgentLogger.AuthenticationError_DuplicateAuthentication();
			yield break;
		}
		// Reached only when both checks pass; each failure path logs and yields nothing.
		yield return ValidApiClients;
	}

	/// <summary>
	/// PrioritizeApiClients
	/// </summary>
	/// <param name="ByClient">ByClient</param>
	/// <param name="ByUser">ByUser</param>
	/// <returns>ImmutableArray&lt;ApiClient&gt;</returns>
	protected override async Task<ImmutableArray<ApiClient>> PrioritizeApiClients(ImmutableDictionary<ApiClient, UserJson> ByClient, ImmutableDictionary<UserJson, ApiClient> ByUser)
	{
		// Clients come out ordered by their user's PrimaryTeamId.
		return ByUser
			.Select(x => new
			{
				Admin = x,
				IsAdmin = false
			})
			.OrderByDescending(x => x.IsAdmin)
			.ThenBy(x => x.Admin.Key.PrimaryTeamId)
			.Select(x => x.Admin.Value).ToImmutableArray();
	}

	/// <summary>
	/// LogAuthenticatedUsers
	/// </summary>
	/// <param name="ByClient">ByClient</param>
	/// <param name="ByUser">ByUser</param>
	/// <returns>Task</returns>
	protected override async Task LogAuthenticatedUsersAsync(ImmutableDictionary<ApiClient, UserJson> ByClient, ImmutableDictionary<UserJson, ApiClient> ByUser)
	{
		// Logs one entry per user key, not per client.
		foreach (UserJson item in ByUser.Keys)
		{
			AgentLogger.Authenticated(x => x
				.WithEmail(item.Email)
			);
		}
	}
}
