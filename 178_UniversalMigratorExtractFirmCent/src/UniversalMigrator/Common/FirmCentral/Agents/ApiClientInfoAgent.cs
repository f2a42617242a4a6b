/*
 * Specializes the shared API-client info agent for this service. It resolves the current user
 * behind each authenticated client. It rejects the whole set when the clients span more than one
 * shard host, or when two clients resolve to the same user. Otherwise it orders clients by user
 * and logs each authenticated user. The results record lifts base results into the local type.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.FirmCentral;
using UniversalMigrator.Connectivity.FirmCentral.Users.List;
using UniversalMigrator.Extract.FirmCentral.Agents;

namespace UniversalMigrator.Common.FirmCentral.Agents;

public class ApiClientInfoAgent(IEnumerable<AuthenticationAgentResults<ApiClient>> ApiClientResults)
    : UniversalMigrator.Agents.ApiClientInfoAgent<ContactToUserJson, ApiClient, ApiClient, ApiClientInfoResults, ApiClientInfoAgentOptions>(ApiClientResults)
{
    /// <summary>
    /// A client's identity is whatever the API returns as its current user.
    /// </summary>
    protected override async Task<ContactToUserJson> GetUserAsync(ApiClient ApiClient)
    {
        return await ApiClient.Users.GetCurrentUserAsync();
    }
    protected override async IAsyncEnumerable<object> ValidateAsync(ApiClientInfoResults ValidApiClients)
    {
        var Valid = true;

        // Host names are compared case-insensitively, so hosts that differ only by case count as
        // one shard. Two genuinely different hosts give Count 2 and fail.
        var Shards = ValidApiClients.ByClient.Keys.Select(x => x.Shard.HostName).Distinct(StringComparer.InvariantCultureIgnoreCase).ToList();
        if (Shards.Count > 1)
        {
            AgentLogger.AuthenticationError_DifferentShards();
            Valid = false;
        }

        // The duplicate check runs only after the shard check passes, so at most one error is
        // logged.
        if (Valid)
        {
            // Distinct relies on the user type's equality. If three clients resolve to two
            // distinct users, then 2 != 3 and the set is rejected.
            var Users = ValidApiClients.ByClient.Values.Select(x => x).Distinct().ToList();
            if (Users.Count != ValidApiClients.ByClient.Count)
            {
                AgentLogger.AuthenticationError_DuplicateAuthentication();
                Valid = false;
            }
        }
        
        // An invalid set ends the iterator without yielding, so callers see an empty sequence
        // rather than an exception.
        if (Valid)
        {
            yield return ValidApiClients;
        }
    }
    protected override async Task<ImmutableArray<ApiClient>> PrioritizeApiClients(ImmutableDictionary<ApiClient, ContactToUserJson> ByClient, ImmutableDictionary<ContactToUserJson, ApiClient> ByUser)
    {
        // Ordering uses the user key's default comparer, and ByClient is not consulted.
        return ByUser.OrderBy(x => x.Key).Select(x => x.Value).ToImmutableArray();
    }
    protected override async Task LogAuthenticatedUsersAsync(ImmutableDictionary<ApiClient, ContactToUserJson> ByClient, ImmutableDictionary<ContactToUserJson, ApiClient> ByUser)
    {
        foreach (var (User, ApiClient) in ByUser)
        {
            // The user's Id is what gets logged as the email.
            AgentLogger.Authenticated(x => x.WithEmail(User.Id).WithName(User.FirstName, User.LastName).WithShard(ApiClient.Shard).WithAccessToken(ApiClient.AccessToken));
        }
    }
}

public record ApiClientInfoResults : UniversalMigrator.Agents.ApiClientInfoResults<ContactToUserJson, ApiClient>
{
    public ApiClientInfoResults()
    {
    }
    /// <summary>
    /// Builds this derived record from base results by assigning each base property across.
    /// </summary>
    public ApiClientInfoResults(UniversalMigrator.Agents.ApiClientInfoResults<ContactToUserJson, ApiClient> Results)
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
