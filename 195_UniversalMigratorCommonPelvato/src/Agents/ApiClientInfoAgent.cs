/*
 * Specializes a generic client-info agent for Pelvato API clients by fetching the current user for
 * each authenticated client and checking that the collected clients form one consistent set.
 * Validation yields the results only when all clients share one host name (compared
 * case-insensitively) and one firm id, and map to distinct user ids. Otherwise it logs the first
 * failing check and yields nothing. Prioritization orders clients by user id, then by role
 * descending.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Pelvato;

namespace UniversalMigrator.Common.Pelvato.Agents;

public class ApiClientInfoAgent(
    IEnumerable<AuthenticationAgentResults<ApiClient>> ApiClientResults
) : ApiClientInfoAgent<PersonJson, ApiClient, ApiClient, ApiClientInfoResults, ApiClientInfoAgentOptions>(ApiClientResults)
{
    protected override async Task<PersonJson> GetUserAsync(ApiClient ApiClient) =>
        await ApiClient.User.GetCurrentUserAsync();

    protected override async IAsyncEnumerable<object> ValidateAsync(
        ApiClientInfoResults ValidApiClients
    )
    {
        bool valid = true;

        // The checks run in order, and each one is skipped once an earlier one fails, so only the
        // first problem found is logged.
        if (valid && ValidApiClients.ByClient.Keys.Select(x => x.Shard.WebHost.HostName)
                .Distinct(StringComparer.InvariantCultureIgnoreCase).ToList() is { Count: > 1 } _)
        {
            AgentLogger.AuthenticationError_DifferentShards();
            valid = false;
        }

        if (valid && ValidApiClients.ByClient.Select(x => x.Key.ApiClientToken.FirmId).Distinct().ToList() is { Count: > 1 } _)
        {
            AgentLogger.AuthenticationError_DifferentOrganizations();
            valid = false;
        }

        // Two clients resolving to the same user id leave fewer distinct ids than clients. For
        // example, three clients with ids {7, 7, 9} give 2 distinct ids, and 2 ≠ 3.
        if (valid && ValidApiClients.ByClient.Values.Select(x => x.Id).Distinct().ToList().Count !=
            ValidApiClients.ByClient.Count)
        {
            AgentLogger.AuthenticationError_DuplicateAuthentication();
            valid = false;
        }

        if (valid)
            yield return ValidApiClients;
    }

    protected override async Task<ImmutableArray<ApiClient>> PrioritizeApiClients(
        ImmutableDictionary<ApiClient, PersonJson> ByClient,
        ImmutableDictionary<PersonJson, ApiClient> ByUser
    ) =>
        ByUser
            .Select(x => new { x, IsAdmin = false })
            .OrderByDescending(x => x.IsAdmin)
            .ThenBy(x => x.x.Key.Id)
            .ThenByDescending(x => x.x.Key.Role)
            .Select(x => x.x.Value)
            .ToImmutableArray();

    protected override async Task LogAuthenticatedUsersAsync(
        ImmutableDictionary<ApiClient, PersonJson> ByClient,
        ImmutableDictionary<PersonJson, ApiClient> ByUser
    )
    {
        foreach (var (User, ApiClient) in ByUser)
        {
            // Writes one log entry per user in ByUser, including that user's client shard and
            // access token.
            AgentLogger.Authenticated(x => x.WithEmail(User.Email).WithName(User.FirstName, User.LastName)
                .WithShard(ApiClient.Shard)
                .WithAccessToken(ApiClient.ApiClientToken.AccessToken));
        }
    }
}
