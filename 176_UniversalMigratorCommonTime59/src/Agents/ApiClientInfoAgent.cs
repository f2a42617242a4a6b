/*
 * Time59 version of the API client info agent. For each client it reads the first user that the
 * client can list. It rejects a result set whose clients span more than one shard host, or where
 * two clients resolve to the same user id. Accepted clients are ordered by user id, and each
 * authenticated user is logged.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading.Tasks;

namespace UniversalMigrator.Common.Time59.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Time59;
using UniversalMigrator.Connectivity.Time59.Legacy;

public class ApiClientInfoAgent(IEnumerable<AuthenticationAgentResults<ApiClient>> ApiClientResults) :
    ApiClientInfoAgent<User, ApiClient, ApiClient, ApiClientInfoResults, ApiClientInfoAgentOptions>(ApiClientResults)
{
    protected override async Task<User> GetUserAsync(ApiClient ApiClient)
    {
        // Takes only the first listed user, so the result is null when the client's user listing
        // is empty.
        var User = await ApiClient.Users.ListAsync().FirstOrDefaultAsync();
        return User;
    }

    protected override async IAsyncEnumerable<object> ValidateAsync(ApiClientInfoResults ValidApiClients)
    {
        // Host names are compared case-insensitively, so hosts differing only in letter case count
        // as one shard.
        var DifferentShards = ValidApiClients.ByClient.Keys.Select(x => x.Shard.HostName)
            .Distinct(StringComparer.InvariantCultureIgnoreCase).ToList().Count > 1;
        // Repeated user ids shrink the distinct count below the client count: three clients
        // resolving to ids 5, 5 and 7 give 2 != 3.
        var DuplicateAuthentication = ValidApiClients.ByClient.Values.Select(x => x.Id)
            .Distinct().ToList().Count != ValidApiClients.ByClient.Count;
        // The shard check wins when both conditions hold. In either error case the iterator yields
        // nothing, so no result set passes validation.
        if (DifferentShards)
        {
            AgentLogger.AuthenticationError_DifferentShards();
        }
        else if (DuplicateAuthentication)
        {
            AgentLogger.AuthenticationError_DuplicateAuthentication();
        }
        else
        {
            yield return ValidApiClients;
        }
    }

    /// <summary>
    /// Ascending user Id fixes the client order: users 9 and 4 give [client of 4, client of 9].
    /// </summary>
    protected override async Task<ImmutableArray<ApiClient>> PrioritizeApiClients(
        ImmutableDictionary<ApiClient, User> ByClient,
        ImmutableDictionary<User, ApiClient> ByUser) =>
        ByUser.OrderBy(x => x.Key.Id).Select(x => x.Value).ToImmutableArray();

    protected override async Task LogAuthenticatedUsersAsync(
        ImmutableDictionary<ApiClient, User> ByClient,
        ImmutableDictionary<User, ApiClient> ByUser)
    {
        // Writes one log entry per user in ByUser, with that user's matching client shard and
        // token.
        foreach (var (User, ApiClient) in ByUser)
        {
            AgentLogger.Authenticated(x => x.WithEmail(User.Email).WithName(User.FirstName, User.LastName)
                .WithShard(ApiClient.Shard).WithAccessToken(ApiClient.AccessToken));
        }
    }
}
