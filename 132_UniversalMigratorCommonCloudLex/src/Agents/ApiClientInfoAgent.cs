/*
 * Specializes the generic API client info agent for CloudLex clients by fetching each client's
 * current user. The grouped results are accepted only when all clients share one shard and one
 * firm name and resolve to distinct users. Accepted clients are then ordered with admins first,
 * and each user in the map is logged with its shard and token.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.CloudLex;

namespace UniversalMigrator.Common.CloudLex.Agents;

public record ApiClientInfoResults
	: ApiClientInfoResults<UserJson, ApiClient>
{
	public ApiClientInfoResults()
	{
	}

	/// <summary>
	/// Copies each property of the base-typed results into this concrete record.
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

public class ApiClientInfoAgent(IEnumerable<AuthenticationAgentResults<ApiClient>> ApiClientResults)
	: ApiClientInfoAgent<UserJson, ApiClient, ApiClient, ApiClientInfoResults, ApiClientInfoAgentOptions>(ApiClientResults)
{
	public required Authorization_Scope<string> Authorization_Scope
	{
		protected get;
		init;
	}

	protected override async Task<UserJson> GetUserAsync(ApiClient ApiClient)
	{
		return await ApiClient.User.GetCurrentUserAsync();
	}

	protected override async IAsyncEnumerable<object> ValidateAsync(ApiClientInfoResults ValidApiClients)
	{
		// Checks run in order, and the first failure clears this flag, so later checks are skipped
		// and only one error is logged.
		var ValidateAsync = true;

		if (ValidateAsync && (ValidApiClients.ByClient.Keys.Select(x => x.Shard).Distinct().ToList().Count > 1))
		{
			AgentLogger.AuthenticationError_DifferentShards();

			ValidateAsync = false;
		}

		if (ValidateAsync && (ValidApiClients.ByClient.Values.Select(x => x.Firm_Name).Distinct().ToList().Count > 1))
		{
			AgentLogger.AuthenticationError_DifferentOrganizations();

			ValidateAsync = false;
		}

		// Three clients resolving to two equal users give 2 != 3, which is reported as a duplicate
		// authentication.
		if (ValidateAsync && (ValidApiClients.ByClient.Values.Select(x => x).Distinct().ToList().Count != ValidApiClients.ByClient.Count))
		{
			AgentLogger.AuthenticationError_DuplicateAuthentication();

			ValidateAsync = false;
		}

		if (ValidateAsync)
		{
			// On any failure nothing is yielded, so an empty sequence means rejection.
			yield return ValidApiClients;
		}
	}

	protected override async Task<ImmutableArray<ApiClient>> PrioritizeApiClients(ImmutableDictionary<ApiClient, UserJson> ByClient, ImmutableDictionary<UserJson, ApiClient> ByUser)
	{
		// Descending on a bool puts admins first, then Id ascending: admin 5, user 2 and admin 3
		// become 3, 5, 2.
		return (from x in ByUser
				let IsAdmin = x.Key.Is_Admin
				orderby IsAdmin descending, x.Key.Id
				select x.Value)
			.ToImmutableArray();
	}

	protected override async Task LogAuthenticatedUsersAsync(ImmutableDictionary<ApiClient, UserJson> ByClient, ImmutableDictionary<UserJson, ApiClient> ByUser)
	{
		foreach (var (User, ApiClient) in ByUser)
		{
			AgentLogger.Authenticated(x => x
				.WithEmail(User.User_Email ?? "")
				.WithShard(ApiClient.Shard)
				.WithAccessToken(ApiClient.AccessToken));
		}
	}
}
