/*
 * Checks and ranks API clients that have already authenticated, by asking each one for its current
 * user. The base agent gets the user through GetUserAsync and builds lookup tables in both
 * directions between clients and users. ValidateAsync then requires every client to share one
 * shard host and one user id, and no two clients to return the same user. PrioritizeApiClients
 * orders the clients, and LogAuthenticatedUsersAsync logs one line per user.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.VFairs;

namespace UniversalMigrator.Common.VFairs.Agents;

public record ApiClientInfoResults : ApiClientInfoResults<GetCurrentUserJson, ApiClient>
{
    public ApiClientInfoResults()
    {
    }

    /// <summary>
    /// Copies all seven lookup properties from the generic results, so results built by the generic
    /// base can be used as this concrete record.
    /// </summary>
    public ApiClientInfoResults(ApiClientInfoResults<GetCurrentUserJson, ApiClient> Results)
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

public class ApiClientInfoAgent(IEnumerable<AuthenticationAgentResults<ApiClient>> ApiClientResults) : ApiClientInfoAgent<GetCurrentUserJson, ApiClient, ApiClient, ApiClientInfoResults, ApiClientInfoAgentOptions>(ApiClientResults)
{
    public required Authorization_Scope<string> Authorization_Scope { protected get; init; }

    protected override async Task<GetCurrentUserJson> GetUserAsync(ApiClient ApiClient)
    {
        return await ApiClient.Users.GetCurrentUserAsync();
    }

    /// <summary>
    /// Runs the checks in order and stops at the first failure, so only one error is logged; when
    /// any check fails, nothing is yielded.
    /// </summary>
    protected override async IAsyncEnumerable<object> ValidateAsync(ApiClientInfoResults ValidApiClients)
    {
        var IsValid = true;

        // Host names are compared ignoring case, so clients on "a.host" and "A.HOST" count as one
        // shard.
        if (Enumerable.Distinct(from x in ValidApiClients.ByClient.Keys
                                select x.Shard.HostName, StringComparer.InvariantCultureIgnoreCase).ToList().Count > 1)
        {
            AgentLogger.AuthenticationError_DifferentShards();
            IsValid = false;
        }

        if (IsValid)
        {
            // A missing user gives a null id, and all nulls count as one distinct value.
            if (Enumerable.Distinct(from x in ValidApiClients.ByClient.Values
                                    select x.User?.Id).ToList().Count > 1)
            {
                AgentLogger.AuthenticationError_DifferentOrganizations();
                IsValid = false;
            }
        }

        if (IsValid)
        {
            // Uses the user objects' default equality: if three clients are checked and two return
            // equal users, the distinct count is 2, not 3, so this fails.
            if (Enumerable.Distinct(from x in ValidApiClients.ByClient.Values
                                    select x).ToList().Count != ValidApiClients.ByClient.Count)
            {
                AgentLogger.AuthenticationError_DuplicateAuthentication();
                IsValid = false;
            }
        }

        if (!IsValid)
        {
            yield break;
        }

        // An empty ByClient passes every check, because each distinct count is 0.
        yield return ValidApiClients;
    }

    protected override async Task<ImmutableArray<ApiClient>> PrioritizeApiClients(ImmutableDictionary<ApiClient, GetCurrentUserJson> ByClient, ImmutableDictionary<GetCurrentUserJson, ApiClient> ByUser)
    {
        // IsAdmin is false for every entry, so the order comes down to ascending user id.
        return ImmutableArray.ToImmutableArray(from x in from x in ByUser
                                                         select new
                                                         {
                                                             x,
                                                             IsAdmin = false
                                                         }
                                               orderby x.IsAdmin descending, x.x.Key.User?.Id
                                               select x.x.Value);
    }

    protected override async Task LogAuthenticatedUsersAsync(ImmutableDictionary<ApiClient, GetCurrentUserJson> ByClient, ImmutableDictionary<GetCurrentUserJson, ApiClient> ByUser)
    {
        foreach (var (User, ApiClient) in ByUser)
        {
            // Each line carries the client's shard, its access token and the user's first and last
            // names.
            AgentLogger.Authenticated(x => x.WithShard(ApiClient.Shard).WithAccessToken(ApiClient.AccessToken).WithName(User.User?.First_Name, User.User?.Last_Name));
        }
    }
}
