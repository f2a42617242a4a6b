/*
 * Specializes the shared client-info agent for LeanLaw: each client's user comes from its
 * current-user endpoint, the checked clients are ordered by their user's id, and each user is
 * logged with the shard of their client. ValidateAsync yields the collected results at most once.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeanLaw;

namespace UniversalMigrator.Common.LeanLaw.Agents;

/// <summary>
/// Finds the user behind each signed-in client; clients on more than one host, or two sign-ins as
/// one user, give no results.
/// </summary>
public class ApiClientInfoAgent(IEnumerable<AuthenticationAgentResults<ApiClient>> ApiClientResults) : ApiClientInfoAgent<UserJson, ApiClient, ApiClient, ApiClientInfoResults, ApiClientInfoAgentOptions>(ApiClientResults)
{
	protected override async Task<UserJson?> GetUserAsync(ApiClient ApiClient)
	{
		return await ApiClient.Users.GetCurrentUserAsync().DefaultAwait();
	}

	protected override async IAsyncEnumerable<object?> ValidateAsync(ApiClientInfoResults ValidApiClients)
	{
		// Host names are compared ignoring case, so clients on "Host" and "host" count as one
		// shard.
		if (ValidApiClients.ByClient.Keys.Select(x => x.Shard.HostName).Distinct(StringComparer.InvariantCultureIgnoreCase).Count() > 1)
		{
			AgentLogger.AuthenticationError_DifferentShards();
			yield break;
		}

		// A client with no user gives a null Id, so two such clients also count as duplicates;
		// three clients with user ids 5, 5 and 7 give 2 distinct ids against 3 clients.
		if (ValidApiClients.ByClient.Values.Select(x => x?.Id).Distinct().Count() != ValidApiClients.ByClient.Count)
		{
			AgentLogger.AuthenticationError_DuplicateAuthentication();
			yield break;
		}

		yield return ValidApiClients;
	}

	protected override async Task<ImmutableArray<ApiClient>> PrioritizeApiClients(ImmutableDictionary<ApiClient, UserJson?> ByClient, ImmutableDictionary<UserJson, ApiClient?> ByUser)
	{
		// Ordering by user id keeps the client priority the same from run to run for the same
		// sign-ins.
		return ByUser.OrderBy(x => x.Key.Id).Select(x => x.Value!).ToImmutableArray();
	}

	protected override async Task LogAuthenticatedUsersAsync(ImmutableDictionary<ApiClient, UserJson?> ByClient, ImmutableDictionary<UserJson, ApiClient?> ByUser)
	{
		foreach (var (User, ApiClient) in ByUser)
		{
			AgentLogger.Authenticated(x => x.WithEmail(User.Email).WithName(User.First, User.Last).WithShard(ApiClient?.Shard));
		}
	}
}
