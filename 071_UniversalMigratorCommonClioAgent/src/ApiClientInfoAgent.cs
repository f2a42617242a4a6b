/*
 * Checks which Clio API clients authenticated as which users, rejects sets that mix shards or
 * organizations or repeat a user, and orders the rest. ValidateAsync yields the results only when
 * all checks pass; otherwise it logs the first failing check and yields nothing.
 */
using UniversalMigrator.Agents;

using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http;
using CYNOVIA.Clio.Caching;

using System.Collections.Immutable;
using System.Text.Json;

namespace UniversalMigrator.Common.Clio.Agents;

public class ApiClientInfoAgent
: UniversalMigrator.Agents.ApiClientInfoAgent<
		UserJson, CachedApiClient, CachedApiClient,
		ApiClientInfoResults, ApiClientInfoAgentOptions>
{
	public ApiClientInfoAgent(IEnumerable<AuthenticationAgentResults<CachedApiClient>> ApiClientResults)
	: base(ApiClientResults)
	{}

	protected override async Task<UserJson>
	GetUserAsync(CachedApiClient ApiClient)
	{
		return await ApiClient.
				Users.GetCurrentUser.
				ByRequest().
				InvokeAsync();
	}

	protected override async IAsyncEnumerable<object> ValidateAsync(
		ApiClientInfoResults ValidApiClients)
	{
		// Host names compare case-insensitively, so one shard written in two casings counts once.
		if (ValidApiClients.ByClient.Keys.Select(x => x.WithoutCaching.Shard.HostName).Distinct(StringComparer.InvariantCultureIgnoreCase).ToList().Count > 1)
		{
			AgentLogger.AuthenticationError_DifferentShards();
		}
		else if (ValidApiClients.ByClient.Values.Select(x => x.Account?.Id).Distinct().ToList().Count > 1)
		{
			// Reached when account ids differ; users without an account give a null id, and all
			// such nulls count as one value.
			AgentLogger.AuthenticationError_DifferentOrganizations();
		}
		else if (ValidApiClients.ByClient.Values.Select(x => x.Id).Distinct().ToList().Count != ValidApiClients.ByClient.Count)
		{
			// Reached when two clients authenticated as the same user id.
			AgentLogger.AuthenticationError_DuplicateAuthentication();
		}
		else
		{
			yield return ValidApiClients;
		}
	}

	protected override async Task<ImmutableArray<CachedApiClient>>
	PrioritizeApiClients(
		ImmutableDictionary<CachedApiClient, UserJson>	ByClient,
		ImmutableDictionary<UserJson, CachedApiClient>	ByUser)
	{
		// Account owners come first, then users with a System role, then ascending user id; null
		// roles sort after users lacking the role. E.g. ids 9 owner, 3 System, 5 plain give 9, 3,
		// 5.
		return ByUser.
				OrderByDescending(x => x.Key.Account_Owner).
				ThenByDescending(x => x.Key.Roles?.Contains("System")).
				ThenBy(x => x.Key.Id).
				Select(x => x.Value).
				ToImmutableArray();
	}

	protected override async Task LogAuthenticatedUsersAsync(
		ImmutableDictionary<CachedApiClient, UserJson>	ByClient,
		ImmutableDictionary<UserJson, CachedApiClient>	ByUser)
	{
		foreach (var (User, ApiClient) in ByUser)
		{
			object						AccessToken		= null;
			object						RefreshToken	= null;

			// Only session and app handlers give a token to log; any other provider logs null.
			switch(ApiClient.WithoutCaching.AccessProvider)
			{
			case SessionAccessTokenHandler	By:	AccessToken		= By.AccessToken.SessionId;		break;
			case AppAccessTokenHandler		By: AccessToken		= By.AccessToken.AccessToken;	break;
			}

			AgentLogger.Authenticated(x => x.WithEmail(User.Email)
											.WithName(User.First_Name, User.Last_Name)
											.WithShard(ApiClient.Shard)
											.WithAccessToken(AccessToken)
											.WithRefreshToken(RefreshToken));
		}
	}
}
