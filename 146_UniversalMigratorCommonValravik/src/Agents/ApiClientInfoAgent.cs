/*
 * Supplies the Valravik-specific steps of a generic client-info agent built from authentication
 * results. It looks up the user behind each API client, accepts a set of clients only when they
 * share one host and shard name and map to distinct users, orders clients by user Id, and logs
 * each authenticated user.
 */
using Nito.AsyncEx;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Runtime;
using System.Text.Json;

using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Valravik;

#nullable enable

namespace UniversalMigrator.Common.Valravik.Agents;

public class ApiClientInfoAgent : ApiClientInfoAgent<UserGetJson, ApiClient, ApiClient, ApiClientInfoResults, ApiClientInfoAgentOptions>
{
    public ApiClientInfoAgent(IEnumerable<AuthenticationAgentResults<ApiClient>> ApiClientResults) : base(ApiClientResults) {}

    protected override async Task<UserGetJson> GetUserAsync(ApiClient ApiClient)
    {
        return await ApiClient.Users.GetCurrentUserAsync();
    }

    protected override async IAsyncEnumerable<object?> ValidateAsync(ApiClientInfoResults ValidApiClients)
    {
        // The checks run in order and the first that fails logs its error and yields nothing; host
        // and shard names compare case-insensitively, so "a.example" and "A.EXAMPLE" count as one
        // host.
        if (ValidApiClients.ByClient.Keys.Select(x => x.Shard.ApiHost).Distinct(StringComparer.InvariantCultureIgnoreCase).ToList().Count > 1)
        {
            AgentLogger.AuthenticationError_DifferentShards();
        }
        else if (ValidApiClients.ByClient.Keys.Select(x => x.Shard.Name).Distinct(StringComparer.InvariantCultureIgnoreCase).ToList().Count > 1)
        {
            AgentLogger.AuthenticationError_DifferentOrganizations();
        }
        else if (ValidApiClients.ByClient.Values.Select(x => x).Distinct().ToList().Count != ValidApiClients.ByClient.Count)
        {
            AgentLogger.AuthenticationError_DuplicateAuthentication();
        }
        else
        {
            yield return ValidApiClients;
        }
    }

    protected override async Task<ImmutableArray<ApiClient>> PrioritizeApiClients(ImmutableDictionary<ApiClient, UserGetJson> ByClient, ImmutableDictionary<UserGetJson, ApiClient> ByUser)
    {
        // Every entry carries the same IsAdmin value, so the descending sort leaves the final
        // order to ascending user Id.
        return ByUser.Select(x => new
        {
            x,
            IsAdmin = false
        })
        .OrderByDescending(x => x.IsAdmin)
        .ThenBy(x => x.x.Key.Id)
        .Select(x => x.x.Value)
        .ToImmutableArray();
    }

    protected override async Task LogAuthenticatedUsersAsync(ImmutableDictionary<ApiClient, UserGetJson> ByClient, ImmutableDictionary<UserGetJson, ApiClient> ByUser)
    {
        // Writes one log entry per user, including the client's shard and access token.
        foreach (var (User, ApiClient) in ByUser)
        {
            AgentLogger.Authenticated(x => x
                .WithEmail(User.Email)
                .WithName(User.FirstName, User.LastName)
                .WithShard(ApiClient.Shard)
                .WithAccessToken(ApiClient.AccessToken));
        }
    }
}
