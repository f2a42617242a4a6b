/*
 * Checks and orders the API clients that have already authenticated against ZolaSuite.
 * GetUserAsync resolves the current user for a client. ValidateAsync accepts the result set only
 * if every client is on one shard host and each client maps to a different user id. Accepted
 * clients are ordered by user id, and each user is logged with its shard.
 */
using System.Collections.Concurrent;
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.ZolaSuite;

namespace UniversalMigrator.Common.ZolaSuite.Agents;

public class ApiClientInfoAgent(IEnumerable<AuthenticationAgentResults<ApiClient>> ApiClientResults)
    : ApiClientInfoAgent<UserSummaryJson, ApiClient, ApiClient, ApiClientInfoResults, ApiClientInfoAgentOptions>(ApiClientResults)
{
    protected override async Task<UserSummaryJson> GetUserAsync(ApiClient ApiClient)
        => await ApiClient.User.GetCurrentUserAsync();

    protected override async IAsyncEnumerable<object> ValidateAsync(ApiClientInfoResults ValidApiClients)
    {
        var IsValid = true;
        // Host names are compared without regard to case, so hosts that differ only in case count
        // as a single shard.
        if (ValidApiClients.ByClient.Keys.Select(x => x.Shard.HostName).Distinct(StringComparer.InvariantCultureIgnoreCase).ToList().Count > 1)
        {
            AgentLogger.AuthenticationError_DifferentShards();
            IsValid = false;
        }
        // If there are fewer distinct user ids than clients, at least two clients are signed in as
        // the same user.
        if (IsValid && ValidApiClients.ByClient.Values.Select(x => x.UserId).Distinct().ToList().Count != ValidApiClients.ByClient.Count)
        {
            AgentLogger.AuthenticationError_DuplicateAuthentication();
            IsValid = false;
        }

        // When either check fails, nothing is yielded and the caller gets an empty sequence.
        if (IsValid)
            yield return ValidApiClients;
    }

    protected override async Task<ImmutableArray<ApiClient>> PrioritizeApiClients(ImmutableDictionary<ApiClient, UserSummaryJson> ByClient, ImmutableDictionary<UserSummaryJson, ApiClient> ByUser)
    {
        // IsAdmin is false for every entry, so the order comes from user id alone; for users 42
        // and 7, the client for 7 comes first.
        return ByUser.Select(x => (Value: x, IsAdmin: false)).OrderByDescending(x => x.IsAdmin).ThenBy(x => x.Value.Key.UserId).Select(x => x.Value.Value).ToImmutableArray();
    }

    protected override async Task LogAuthenticatedUsersAsync(ImmutableDictionary<ApiClient, UserSummaryJson> ByClient, ImmutableDictionary<UserSummaryJson, ApiClient> ByUser)
    {
        foreach ((var User, var ApiClient) in ByUser)
            AgentLogger.Authenticated(x => x
                .WithName(User.Name)
                .WithEmail($"{User.UserId}")
                .WithShard(ApiClient.Shard)
            );
    }
}
