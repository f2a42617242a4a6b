/*
 * Checks and logs the Leap API clients passed in as authentication results. GetUserAsync fetches
 * the current user for a client. ValidateAsync yields the results only when all users share one
 * firm and no user appears twice. PrioritizeApiClients orders clients by their user's type, and
 * LogAuthenticatedUsersAsync logs one entry per user and client pair.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Leap;

namespace UniversalMigrator.Extract.Leap.Agents;

public class ApiClientInfoAgent(IEnumerable<AuthenticationAgentResults<ApiClient>> ApiClientResults)
	:
	ApiClientInfoAgent<UserJson, ApiClient, ApiClient, ApiClientInfoResults, ApiClientInfoAgentOptions>(
		ApiClientResults
	)
{
	protected override async Task<UserJson> GetUserAsync(ApiClient ApiClient)
		=> await ApiClient.CurrentUser_GetAsync();

	protected override async IAsyncEnumerable<object> ValidateAsync
		(
			ApiClientInfoResults ValidApiClients
		)
	{
		// Users whose FirmGuid values differ mean the clients belong to different organizations,
		// so an error is logged and nothing is yielded; for example, firms A, A and B count as 2
		// and fail.
		if
			(
				ValidApiClients.ByClient.Values.Select(x => x.FirmGuid).Distinct().ToList().Count is > 1
			)
		{
			AgentLogger.AuthenticationError_DifferentOrganizations();

			yield break;
		}

		// Fewer distinct user Guids than clients means two clients signed in as the same user; for
		// example, 3 clients with only 2 distinct Guids fail.
		if (ValidApiClients.ByClient.Values.Select(x => x.Guid).Distinct().ToList().Count != ValidApiClients.ByClient.Count)
		{
			AgentLogger.AuthenticationError_DuplicateAuthentication();

			yield break;
		}

		yield return ValidApiClients;
	}

	/// <summary>
	/// The sort on the user's Type is stable and ascending, so lower Type values come first;
	/// ByClient is not consulted.
	/// </summary>
	protected override async Task<ImmutableArray<ApiClient>> PrioritizeApiClients
		(
			ImmutableDictionary<ApiClient, UserJson> ByClient,
			ImmutableDictionary<UserJson, ApiClient> ByUser
		)
		=> ByUser
			.OrderBy(x => x.Key.Type)
			.Select(x => x.Value)
			.ToImmutableArray()
		;

	protected override async Task LogAuthenticatedUsersAsync
		(
			ImmutableDictionary<ApiClient, UserJson> ByClient,
			ImmutableDictionary<UserJson, ApiClient> ByUser
		)
	{
		foreach (var Entry in ByUser)
		{
			var (User, ApiClient) = Entry;

			// Chains the argument builders so each entry carries the user's email, first and last
			// name, the client's shard and its access token.
			AgentLogger.Authenticated
				(
					x => AuthenticatedAsArgsExtensions.WithAccessToken
						(
							AuthenticatedAsArgsExtensions
								.WithShard
									(
										AuthenticatedAsArgsExtensions.WithName
											(
												AuthenticatedAsArgsExtensions.WithEmail(x, User.Email),
												User.FirstName,
												User.LastName
											),
										ApiClient.Shard
									),
							ApiClient.AccessToken
						)
				);
		}
	}
}
