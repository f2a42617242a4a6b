/*
 * Checks and orders the clients produced by authentication. GetUserAsync reads the current user
 * behind a client. The other methods take the client-to-user and user-to-client maps.
 * ValidateAsync rejects the whole set when the clients point at more than one API host, or when
 * two clients resolve to the same user. The remaining methods log each user and produce the client
 * list.
 */
using System.Collections.Immutable;

using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.CenterBase;

namespace UniversalMigrator.Common.CenterBase.Agents;

public class ApiClientInfoAgent : ApiClientInfoAgent<UserJson, ApiClient, ApiClient, ApiClientInfoResults, ApiClientInfoAgentOptions>
{
    public ApiClientInfoAgent(IEnumerable<AuthenticationAgentResults<ApiClient>> ApiClientResults)
        : base(ApiClientResults)
    {

    }

    protected override async Task<UserJson> GetUserAsync(ApiClient ApiClient)
    {
        return await ApiClient.Users.GetCurrentUserAsync();
    }

    protected override async IAsyncEnumerable<object> ValidateAsync(ApiClientInfoResults ValidApiClients)
    {
        bool IsValid = true;

        // Host names compare case-insensitively, so two hosts that differ only in letter case
        // count as one.
        if (ValidApiClients.ByClient.Keys
            .Select(x => x.Shard.ApiHost.HostName)
            .Distinct(StringComparer.InvariantCultureIgnoreCase).ToList().Count > 1)
        {
            AgentLogger.AuthenticationError_DifferentShards();
            IsValid = false;
        }

        // This check is skipped once the host check has failed, so only one error is logged. If
        // there are fewer distinct user values than clients, two clients signed in as the same
        // account, using UserJson's own equality.
        if (IsValid && ValidApiClients.ByClient.Values
            .Select(x => x)
            .Distinct()
            .ToList().Count != ValidApiClients.ByClient.Count)
        {
            AgentLogger.AuthenticationError_DuplicateAuthentication();
            IsValid = false;
        }

        // Nothing is yielded for an invalid set.
        if (IsValid)
            yield return ValidApiClients;
    }

    protected override async Task<ImmutableArray<ApiClient>> PrioritizeApiClients(ImmutableDictionary<ApiClient, UserJson> ByClient, ImmutableDictionary<UserJson, ApiClient> ByUser)
    {
        // Returns one client per user, in the dictionary's enumeration order. ByClient is not
        // used.
        return ByUser.Select(x => x.Value).ToImmutableArray();
    }

    protected override async Task LogAuthenticatedUsersAsync(ImmutableDictionary<ApiClient, UserJson> ByClient, ImmutableDictionary<UserJson, ApiClient> ByUser)
    {
        foreach (var (User, ApiClient) in ByUser)
        {
            AgentLogger.Authenticated(x => x
                .WithEmail(User.EmailAddress)
                .WithName(User.DisplayName)
                .WithShard(ApiClient.Shard)
                .WithAccessToken(ApiClient.AccessToken));

            // Category is asserted non-null here, yet the message below still reads it with a
            // null-conditional.
            if (User.Category!.AsText().Equals(UserJsonCategory.Staff))
            {
                AgentLogger.Warning("Not sure why you are authenticating as {category}. You probably don't want to do that.", User.Category?.ToUpperInvariant());
            }
        }
    }
}
