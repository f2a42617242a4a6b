/*
 * Gathers the current system user behind each authenticated Tornedex ApiClient, then accepts the
 * set only if it forms one consistent login. These overrides are called by the generic base agent
 * it inherits: GetUserAsync supplies each client's user, ValidateAsync checks the client/user
 * maps, PrioritizeApiClients orders clients by user creation time and then email, and
 * LogAuthenticatedUsersAsync logs every pair.
 */
using System;
using System.Buffers;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Tornedex;
using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Common.Tornedex.Agents;

/// <summary>
/// Tornedex ApiClientInfoAgent
/// 
/// Logs information about available Apis
/// </summary>
public class ApiClientInfoAgent
	(IEnumerable<AuthenticationAgentResults<ApiClient>> ApiClientResults)
	: ApiClientInfoAgent<SystemUserJson, ApiClient, ApiClient, ApiClientInfoResults, ApiClientInfoAgentOptions>
		(ApiClientResults)
{
	/// <summary>
	/// Get user based on given ApiClient
	/// </summary>
	/// <param name="ApiClient"></param>
	protected override async Task<SystemUserJson> GetUserAsync(ApiClient ApiClient)
	{
		// The user is whoever the client's access token is signed in as, so it always reflects the
		// token, not any stored setting.
		return await ApiClient.SystemUser.GetCurrentUserAsync();
	}

	/// <inheritdoc/>
	protected override async IAsyncEnumerable<object?> ValidateAsync(ApiClientInfoResults ValidApiClients)
	{
		// Host names are compared ignoring case, so "A.host" and "a.host" count as one shard; two
		// or more distinct hosts fail validation.
		if (ValidApiClients.ByClient.Keys.Select(x => x.Shard.HostName).Distinct(StringComparer.InvariantCultureIgnoreCase).ToList() is { Count: > 1 })
		{
			AgentLogger.AuthenticationError_DifferentShards();
			// Ending without yielding means the caller receives no accepted results at all.
			yield break;
		}
		if (ValidApiClients.ByClient.Values.Select(x => x.OrganizationId).Distinct().ToList() is { Count: > 1 })
		{
			AgentLogger.AuthenticationError_DifferentOrganizations();
			yield break;
		}
		// Fewer distinct emails than clients means two clients share a user, e.g. three clients
		// with emails a, b, a give 2 ≠ 3.
		if (ValidApiClients.ByClient.Values.Select(x => x.InternalEmailAddress).Distinct().ToList() is var AuthenticatedCount && AuthenticatedCount.Count != ValidApiClients.ByClient.Count)
		{
			AgentLogger.AuthenticationError_DuplicateAuthentication();
			yield break;
		}

		// Reached only when all three checks pass, yielding the results unchanged and exactly
		// once.
		yield return ValidApiClients;
	}

	/// <summary>
	/// Order ApiClients by user
	/// </summary>
	protected override Task<ImmutableArray<ApiClient>> PrioritizeApiClients(ImmutableDictionary<ApiClient, SystemUserJson> ByClient, ImmutableDictionary<SystemUserJson, ApiClient> ByUser) =>
	Task.FromResult(ByUser
		.Select(x => (Pair: x, IsAdmin: false))
		.OrderByDescending(x => x.IsAdmin)
		.ThenBy(x => x.Pair.Key.CreatedAt)
		.ThenBy(x => x.Pair.Key.InternalEmailAddress)
		.Select(x => x.Pair.Value)
		.ToImmutableArray()
	);

	protected override async Task LogAuthenticatedUsersAsync(ImmutableDictionary<ApiClient, SystemUserJson> ByClient, ImmutableDictionary<SystemUserJson, ApiClient> ByUser)
	{
		// One log entry per user, including that user's shard and access token.
		foreach (var (User, ApiClient) in ByUser)
		{
			AgentLogger.Authenticated(x => x
				.WithEmail(User.InternalEmailAddress)
				.WithName(User.FirstName, User.LastName)
				.WithShard(ApiClient.Shard)
				.WithAccessToken(ApiClient.AccessToken)
			);
		}
	}
}
