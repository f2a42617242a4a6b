/*
 * Supplies the Cvent-specific hooks of the generic API client agent: fetching the current user
 * behind each ApiClient, validating the collected client-to-user maps, ordering the clients and
 * logging each authenticated user. Validation, ordering and logging all read the ByClient and
 * ByUser dictionaries built from those users.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Cvent;
using static UniversalMigrator.Agents.AuthenticatedAsArgsExtensions;

namespace UniversalMigrator.Common.Cvent.Agents;

public class ApiClientInfoAgent(IEnumerable<AuthenticationAgentResults<ApiClient>> ApiClientResults) :
    UniversalMigrator.Agents.ApiClientInfoAgent
        <CurrentUserJson, ApiClient, ApiClient, ApiClientInfoResults,
            UniversalMigrator.Agents.ApiClientInfoAgentOptions>(ApiClientResults)
{
    required public new UniversalMigrator.Agents.Authorization_Scope<string> Authorization_Scope { protected get; init; }

    protected override async Task<CurrentUserJson> GetUserAsync(ApiClient ApiClient) => 
        await ApiClient.User.GetCurrentUserAsync(default);

    protected override async IAsyncEnumerable<object> ValidateAsync(ApiClientInfoResults ValidApiClients)
    {
        // All clients must point at one shard host, compared case-insensitively; failing that, if
        // there are fewer distinct users than clients, two clients signed in as the same user. On
        // either error nothing is yielded.
        if (ValidApiClients.ByClient.Keys.Select(x => x.Shard.ApiHost.HostName)
            .Distinct(StringComparer.InvariantCultureIgnoreCase).ToList().Count > 1)
            AgentLogger.AuthenticationError_DifferentShards();
        
        else if (ValidApiClients.ByClient.Values.Select(x => x)
                     .Distinct().ToList().Count != ValidApiClients.ByClient.Count)
            AgentLogger.AuthenticationError_DuplicateAuthentication();

        else yield return ValidApiClients;
    }

    /// <summary>
    /// With IsAdmin false for every entry, the clients end up ordered by ascending user Id; the
    /// ByClient map is not read.
    /// </summary>
    protected override async Task<ImmutableArray<ApiClient>> PrioritizeApiClients(
        ImmutableDictionary<ApiClient, CurrentUserJson> ByClient, ImmutableDictionary<CurrentUserJson, ApiClient> ByUser) =>
        ByUser.Select(x => new { x, IsAdmin = false }).OrderByDescending(x => x.IsAdmin)
            .ThenBy(x => x.x.Key.Id).Select(x => x.x.Value).ToImmutableArray();

    protected override async Task LogAuthenticatedUsersAsync(
        ImmutableDictionary<ApiClient, CurrentUserJson> ByClient, ImmutableDictionary<CurrentUserJson, ApiClient> ByUser)
    {
        // Logs one line per user, with the name, company, shard and access token of the client
        // that user maps to.
        foreach ((CurrentUserJson User, ApiClient ApiClient) in ByUser)
        {
            AgentLogger.Authenticated(x => x.WithName(User.FirstName, User.LastName)
                .WithCompany(User.Company).WithShard(ApiClient.Shard).WithAccessToken(ApiClient.AccessToken));
        }
    }
}
