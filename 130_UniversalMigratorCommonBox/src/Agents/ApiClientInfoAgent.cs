/*
 * Maps each authenticated Box client to the Box user it signs in as, rejects sets where two
 * clients share a user, orders the clients and logs their tokens. The overrides receive a
 * client-to-user map and its reverse.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading.Tasks;

using Box.Sdk.Gen.Schemas;

using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Box;

namespace UniversalMigrator.Common.Box.Agents
{
	public class ApiClientInfoAgent : ApiClientInfoAgent<UserFull, ApiClient, ApiClient, ApiClientInfoResults, ApiClientInfoAgentOptions>
	{
		public ApiClientInfoAgent(IEnumerable<AuthenticationAgentResults<ApiClient>> ApiClientResults) : base(ApiClientResults)
		{
		}

		protected override async Task<UserFull> GetUserAsync(ApiClient ApiClient) =>
			await ApiClient.BoxClient.Users.GetCurrentUserAsync().ConfigureAwait(false);

		protected override async IAsyncEnumerable<object> ValidateAsync(ApiClientInfoResults ValidApiClients)
		{
			// Compares distinct user Ids with the client count. For example, two clients that both
			// resolve to user Id 5 give 1 against 2, so the duplicate error is logged and nothing
			// is yielded.
			if (ValidApiClients.ByClient.Values.Select((x) => x.Id).Distinct().ToList().Count != ValidApiClients.ByClient.Count)
			{
				AgentLogger.AuthenticationError_DuplicateAuthentication();
				yield break;
			}
			yield return ValidApiClients;
		}

		protected override async Task<ImmutableArray<ApiClient>> PrioritizeApiClients(ImmutableDictionary<ApiClient, UserFull> ByClient, ImmutableDictionary<UserFull, ApiClient> ByUser) =>
			[.. ByUser.Select((x) => new { x, IsAdmin = false }).OrderByDescending((x) => x.IsAdmin).ThenBy((x) => x.x.Key.Id).Select((x) => x.x.Value)];

		protected override async Task LogAuthenticatedUsersAsync(ImmutableDictionary<ApiClient, UserFull> ByClient, ImmutableDictionary<UserFull, ApiClient> ByUser)
		{
			foreach ((UserFull User, ApiClient ApiClient) in ByUser)
			{
				// A token is fetched for each client so that every logged entry carries that
				// client's current access and refresh tokens. The shard is left at its default.
				AccessToken Token = await ApiClient.BoxClient.Auth.RetrieveTokenAsync().ConfigureAwait(false);
				AgentLogger.Authenticated((x) => x
					.WithEmail(User.Login)
					.WithName(User.Name)
					.WithShard(default)
					.WithAccessToken(Token.AccessTokenField)
					.WithRefreshToken(Token.RefreshToken));
			}
		}
	}
}
