/*
 * Resolves the current user for each authenticated API client, checks that every client belongs to
 * the same set of organizations, and logs each authenticated user. Validation fetches the
 * organization list per client, reduces it to id sets and compares them. The results pass on only
 * when all sets match.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Tallerel;

namespace UniversalMigrator.Extract.Tallerel.Agents;
internal class ApiClientInfoAgent
	:
		UniversalMigrator.Agents.ApiClientInfoAgent
		<
			UserJson,
			ApiClient,
			ApiClient,
			ApiClientInfoResults,
			UniversalMigrator.Agents.ApiClientInfoAgentOptions
		>
{
	public ApiClientInfoAgent
	(
		IEnumerable<
			UniversalMigrator.Agents.AuthenticationAgentResults<ApiClient>
		> ApiClientResults
	)
		:
			base(ApiClientResults){}

	protected override async Task<UserJson>
		GetUserAsync(ApiClient ApiClient)
	{
		UserJson user = await ApiClient.User
			.GetCurrentUserAsync()
			.DefaultAwait()
			;
		return user;
	}
	protected override async IAsyncEnumerable<object> ValidateAsync
	(
		ApiClientInfoResults ValidApiClients
	)
	{
		bool isOrganizationsThatTheUserParticipatesCorrect = true;
		if (isOrganizationsThatTheUserParticipatesCorrect)
		{
			// Ids are kept as sets so that comparison ignores order and duplicates.
			Dictionary<ApiClient, ImmutableHashSet<long>> orgs = [];
			foreach
			(
				ApiClient client in ValidApiClients.ByClient.Keys
			)
			{
				ImmutableArray<OrganizationJson> records = await client
					.Organization
						.ListAsync()
						.DefaultAwait()
						;
				ImmutableHashSet<long> ids = [.. records.Select(x => x.Id)];
				orgs[client] = ids;
			}
			List<ImmutableHashSet<long>> allOrgs = [.. orgs.Values];
			// Comparing neighbours is enough because set equality is transitive. With zero or one
			// client the loop does not run and validation passes.
			for (int i = 1; i < allOrgs.Count; i++)
			{
				ImmutableHashSet<long> previous = allOrgs[i - 1];
				ImmutableHashSet<long> current = allOrgs[i];

				bool isEqual = previous.SetEquals(current);
				if (!isEqual)
				{
					isOrganizationsThatTheUserParticipatesCorrect = false;
					break;
				}
			}
		}
		// If any two clients differ, nothing is yielded. Otherwise the results are yielded exactly
		// once.
		if (isOrganizationsThatTheUserParticipatesCorrect)
		{
			yield return ValidApiClients;
			yield break;
		}
	}

	/// <inheritdoc/>
	protected override async Task LogAuthenticatedUsersAsync
	(
		ImmutableDictionary<ApiClient, UserJson> ByClient,
		ImmutableDictionary<UserJson, ApiClient> ByUser
	)
	{
		// Writes one log entry per user key in ByUser.
		foreach ((UserJson User, ApiClient ApiClient) in ByUser)
		{
			this.AgentLogger.Authenticated
			(x =>
				x
					.WithEmail(User.Email)
					.WithName(User.FirstName,User.LastName)
					.WithShard(ApiClient.Shard)
			);
		}
	}
}
