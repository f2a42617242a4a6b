/*
 * Specializes the shared client-info agent for M-Files API clients: it fetches each client's
 * current user, then checks the resulting client-to-user map. If the clients span more than one
 * shard URI, or two clients resolve to equal users, it logs an error and yields nothing; otherwise
 * the results pass through. Clients are ordered admin users first, then by user id, and each
 * authenticated user is logged with their shard.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.MFiles;

namespace UniversalMigrator.Common.MFiles.Agents;


public class ApiClientInfoAgent : UniversalMigrator.Agents.ApiClientInfoAgent<UserJson, ApiClient, ApiClient, ApiClientInfoResults, ApiClientInfoAgentOptions>
{
    public required Authorization_Scope<string> Authorization_Scope { protected get; init; }

    public ApiClientInfoAgent(IEnumerable<AuthenticationAgentResults<ApiClient>> ApiClientResults) : base(ApiClientResults)
    {

    }

    protected override async Task<UserJson> GetUserAsync(ApiClient ApiClient)
    {
        return await ApiClient.User.GetCurrentUserAsync().DefaultAwait();
    }

    protected override async IAsyncEnumerable<object> ValidateAsync(ApiClientInfoResults ValidApiClients)
    {
        if (ValidApiClients.ByClient.Keys.Select(x => x.Shard.Uri).Distinct(StringComparer.InvariantCultureIgnoreCase).ToList().Count > 1)
        {
            AgentLogger.AuthenticationError_DifferentShards();
        }

        else if (ValidApiClients.ByClient.Values.Select(x => x).Distinct().ToList().Count != ValidApiClients.ByClient.Count)
        {
            // Reached when there are fewer distinct users than clients, for example three clients
            // resolving to only two distinct users.
            AgentLogger.AuthenticationError_DuplicateAuthentication();
        }

        else
        {
            // Yields only when both checks pass; otherwise the sequence ends empty.
            yield return ValidApiClients;
        }
    }

    protected override async Task<ImmutableArray<ApiClient>> PrioritizeApiClients(ImmutableDictionary<ApiClient, UserJson> ByClient, ImmutableDictionary<UserJson, ApiClient> ByUser)
    {
        // Descending on a bool puts true first, so admins lead; ties are broken by ascending Id.
        return ByUser.Select(x => new { x, Priority = false }).OrderByDescending(x => x.x.Key.IsAdminUser).ThenBy(x => x.x.Key.Id).Select(x => x.x.Value).ToImmutableArray();
    }

    protected override async Task LogAuthenticatedUsersAsync(ImmutableDictionary<ApiClient, UserJson> ByClient, ImmutableDictionary<UserJson, ApiClient> ByUser)
    {
        foreach ((UserJson User, ApiClient ApiClient) in ByUser)
        {
            AgentLogger.Authenticated(x => x.WithEmail(User.AccountName).WithShard(ApiClient.Shard).WithAccessToken(ApiClient.AccessToken));
        }
    }

}

public record ApiClientInfoResults : UniversalMigrator.Agents.ApiClientInfoResults<UserJson, ApiClient>
{
    public ApiClientInfoResults() { }
    /// <summary>
    /// Builds the M-Files record from the generic base results by copying each property across.
    /// </summary>
    public ApiClientInfoResults(UniversalMigrator.Agents.ApiClientInfoResults<UserJson, ApiClient> Results)
    {
        this.ApiClients = Results.ApiClients;
        this.ByClient = Results.ByClient;
        this.ByUser = Results.ByUser;
        this.ByClients = Results.ByClients;
        this.ByUsers = Results.ByUsers;
        this.DefaultClient = Results.DefaultClient;
        this.DefaultUser = Results.DefaultUser;
    }
}
