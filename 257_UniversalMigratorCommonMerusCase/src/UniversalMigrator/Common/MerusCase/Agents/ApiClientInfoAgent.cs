/*
 * Looks up the signed-in MerusCase user for each authenticated API client, checks that the clients
 * form one consistent set, orders them and logs each one. The overrides supply the per-client user
 * lookup, the validation, the ordering and the logging. Validation yields the results only when
 * every client is on the same shard host, belongs to the same firm and maps to a different user.
 * Otherwise it logs the matching error and yields nothing.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.MerusCase;

namespace UniversalMigrator.Common.MerusCase.Agents;

public class ApiClientInfoAgent
: ApiClientInfoAgent<
	UserItemJson,
	ApiClient, ApiClient,
	ApiClientInfoResults,
	ApiClientInfoAgentOptions>
{
	public required Authorization_Scope<string> Authorization_Scope { protected get; init; }

	public ApiClientInfoAgent(IEnumerable<AuthenticationAgentResults<ApiClient>> ApiClientResults)
	: base(ApiClientResults) { }

	protected override async Task<UserItemJson> GetUserAsync(ApiClient ApiClient)
	{
		return await ApiClient.UserItem.GetCurrentUserAsync();
	}

	/// <summary>
	/// When any check fails, the loop breaks before the yield, so the returned sequence is empty.
	/// </summary>
	protected override async IAsyncEnumerable<object> ValidateAsync(ApiClientInfoResults ValidApiClients)
	{
		// Validate basic assumptions.
		do
		{
			// Host names are compared ignoring case, so two hosts that differ only in letter case
			// count as one shard.
			var Shards = (
				from ByClient in ValidApiClients.ByClient.Keys
				select ByClient.Shard.HostName
			).Distinct(StringComparer.InvariantCultureIgnoreCase);

			if (1 < Shards.Count())
			{
				AgentLogger.AuthenticationError_DifferentShards();
				break;
			}

			// A client whose user or firm id is null adds null as its own distinct value, so
			// mixing null with a real firm id fails this check.
			var Firms = (
				from ByClient in ValidApiClients.ByClient.Values
				select ByClient.User?.Firm_Id
			).Distinct();

			if (1 < Firms.Count())
			{
				AgentLogger.AuthenticationError_DifferentOrganizations();
				break;
			}

			// The users are de-duplicated with their own equality, so two tokens for the same user
			// leave fewer users than clients.
			var PrincipalUsers = (
				from ByClient in ValidApiClients.ByClient.Values
				select ByClient
			).Distinct();

			var UserCount = PrincipalUsers.Count();
			var ClientCount = ValidApiClients.ByClient.Count;

			if (UserCount != ClientCount)
			{
				AgentLogger.AuthenticationError_DuplicateAuthentication();
				break;
			}

			yield return ValidApiClients;
		}
		while (false);
	}

	protected override async Task<ImmutableArray<ApiClient>> PrioritizeApiClients(ImmutableDictionary<ApiClient, UserItemJson> ByClient, ImmutableDictionary<UserItemJson, ApiClient> ByUser)
	{
		// IsAdmin is always false, so the order comes from user id ascending (a null id sorts
		// first), then from the higher default billing rate on equal ids.
		var Priority =
			from x in ByUser
			select new { x, IsAdmin = false }
				into x
				orderby x.IsAdmin descending,
					x.x.Key.User?.Id ascending,
					x.x.Key.User?.Default_Billing_Rate descending
				select x.x.Value;

		return Priority.ToImmutableArray();
	}

	protected override async Task LogAuthenticatedUsersAsync(ImmutableDictionary<ApiClient, UserItemJson> ByClient, ImmutableDictionary<UserItemJson, ApiClient> ByUser)
	{
		foreach (var (User, ApiClient) in ByUser)
		{
			AgentLogger.Authenticated(x => x
				.WithEmail(User.Email?.Email_Address)
				.WithName(User.User?.Full_Name)
				.WithShard(ApiClient.Shard)
				.WithAccessToken(ApiClient.AccessToken));
		}
	}
}
