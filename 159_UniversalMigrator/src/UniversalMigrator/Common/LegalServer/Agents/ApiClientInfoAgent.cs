/*
 * Checks and orders the set of authenticated LegalServer API clients and logs who each one is.
 * GetUserAsync fetches the current user behind a client. ValidateAsync rejects the whole set if
 * the clients reach more than one API host or if two clients resolve to the same user id, and
 * yields the results only when both checks pass. PrioritizeApiClients orders clients by user id,
 * and LogAuthenticatedUsersAsync records each user's email, name, shard and token.
 */
namespace UniversalMigrator.Common.LegalServer.Agents;

using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LegalServer;

public class ApiClientInfoAgent : ApiClientInfoAgent<UserJson, ApiClient, ApiClient, ApiClientInfoResults, ApiClientInfoAgentOptions>
{
	public ApiClientInfoAgent(IEnumerable<AuthenticationAgentResults<ApiClient>> ApiClientResults) : base(ApiClientResults) { }
    
	protected override async Task<UserJson> GetUserAsync(ApiClient ApiClient)
	{
		return await ApiClient.User.GetCurrentUserAsync();
	}

	protected override async IAsyncEnumerable<Object?> ValidateAsync(ApiClientInfoResults ValidApiClients)
	{
        // Host names are compared ignoring case, so hosts that differ only in letter case count as
        // one shard; two or more distinct hosts log an error and yield nothing.
        if (ValidApiClients.ByClient.Keys.Select(x => x.Shard.ApiHost.HostName).Distinct(StringComparer.InvariantCultureIgnoreCase).ToList().Count > 1)
        {
			AgentLogger.AuthenticationError_DifferentShards();
			yield break;				
        }

		// If two clients log in as the same user, there are fewer distinct ids than clients; for
		// example, 3 clients with 2 distinct ids rejects the set.
		if (ValidApiClients.ByClient.Values.Select(x => x.Id).Distinct().ToList().Count != ValidApiClients.ByClient.Count)
        {
			AgentLogger.AuthenticationError_DuplicateAuthentication();
			yield break;				
        }

		yield return ValidApiClients;
    }

	protected override async Task<ImmutableArray<ApiClient>> PrioritizeApiClients(ImmutableDictionary<ApiClient, UserJson> ByClient, ImmutableDictionary<UserJson, ApiClient> ByUser)
	{
		// Ordering by user Id gives the same priority no matter how the dictionary happens to be
		// ordered, with the lowest Id first; ByClient is not used here.
		return ByUser.OrderBy(x => x.Key.Id).Select(x => x.Value).ToImmutableArray();
	}
    
    protected override async Task LogAuthenticatedUsersAsync(ImmutableDictionary<ApiClient, UserJson> ByClient, ImmutableDictionary<UserJson, ApiClient> ByUser)
    {
        foreach ((var User, var ApiClient) in ByUser)
        {
            // Only basic or bearer tokens are passed to the logger; any other token type is logged
            // as null.
            Object? AccessToken = null;
            if (ApiClient.AccessToken is BasicApiClientToken Basic)
            {
                AccessToken = Basic;
            }
            else if (ApiClient.AccessToken is BearerApiClientToken Bearer)
            {
                AccessToken = Bearer;
            }

            AgentLogger.Authenticated(x => x.WithEmail(User.Email).WithName(User.First, User.Last).WithShard(ApiClient.Shard).WithAccessToken(AccessToken));
        }
    }
}
