/*
 * Specializes a generic API-client info agent for CasePeer connections: each authenticated client
 * is resolved to its current case worker, and the resulting client-to-user and user-to-client maps
 * are then validated, ordered and logged. ApiClientInfoResults copies a generic result into this
 * concrete record type. Validation passes the results on only when every client shares one shard
 * host and no two clients resolve to the same user id.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.CasePeer;

namespace UniversalMigrator.Common.CasePeer.Agents;

public record ApiClientInfoResults : ApiClientInfoResults<CaseWorkerJson, ApiClient>
{
    public ApiClientInfoResults()
    {
        
    }
    public ApiClientInfoResults(ApiClientInfoResults<CaseWorkerJson, ApiClient> Results)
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

public class ApiClientInfoAgent(IEnumerable<AuthenticationAgentResults<ApiClient>> ApiClientResults)
    : ApiClientInfoAgent<CaseWorkerJson, ApiClient, ApiClient, ApiClientInfoResults, ApiClientInfoAgentOptions>(ApiClientResults)
{
    protected override async Task<CaseWorkerJson> GetUserAsync(ApiClient ApiClient)
        => await ApiClient.CaseWorker.GetCurrentUserAsync();

    protected override async IAsyncEnumerable<object> ValidateAsync(ApiClientInfoResults Clients)
    {
        // Host names are compared ignoring case, so the same host in different casing counts as
        // one shard; more than one distinct host stops validation with nothing yielded.
        if (Clients.ByClient.Keys.Select(x=>x.Shard.ApiHost.HostName).Distinct(StringComparer.InvariantCultureIgnoreCase).ToList().Count > 1)
        {
        
            AgentLogger.AuthenticationError_DifferentShards();
            yield break;
        }
        // If two clients resolve to the same user id, the distinct count falls below the client
        // count (three clients, two ids), which is reported as duplicate authentication.
        if (Clients.ByClient.Values.Select(x=>x.Id).Distinct().ToList().Count != Clients.ByClient.Count)
        {
        
            AgentLogger.AuthenticationError_DuplicateAuthentication();
            yield break;
        }
        yield return Clients;
    }

    protected override async Task<ImmutableArray<ApiClient>> PrioritizeApiClients(
        ImmutableDictionary<ApiClient, CaseWorkerJson> ByClient, ImmutableDictionary<CaseWorkerJson, ApiClient> ByUser)
    {
        // IsAdmin is false for every entry, so the descending sort on it ties throughout and the
        // order rests on each user's Created attribute.
        return ByUser.Select(x => new { x.Key, Value = x.Value, IsAdmin = false })
                .OrderByDescending(x => x.IsAdmin)
                .ThenBy(x => x.Key.Attributes?.Created)
                .Select(x => x.Value)
                .ToImmutableArray();
    }

    protected override async Task LogAuthenticatedUsersAsync(ImmutableDictionary<ApiClient,
        CaseWorkerJson> ByClient,
        ImmutableDictionary<CaseWorkerJson, ApiClient> ByUser)
    {
        // One log entry is written per user, carrying that user's client, firm, shard and access
        // token.
        foreach (var (User, ApiClient) in ByUser)
        {
            AgentLogger.Authenticated(x => x.WithCompany(ApiClient.FirmInfo.Attributes?.Name)
                .WithEmail(User.Attributes?.Email)
                .WithName(User.Attributes?.FirstName, User.Attributes?.LastName)
                .WithShard(ApiClient.Shard.ApiHost.HostName)
                .WithAccessToken(ApiClient.AccessToken.Access_Token));
        }
    }
}
