/*
 * Authenticates NetDocuments API clients against one resolved cabinet. GetUserAsync accepts a
 * client's current user only if that client can list the cabinet. ValidateAsync rejects client
 * sets that span more than one shard host or repeat an email. Accepted clients are then ordered by
 * user email and each one is logged with its shard, token and scope. ResolvedCabinet must be
 * supplied at init.
 */
using System.Collections.Immutable;
using System.Text.Json;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.NetDocuments;
using System.Threading.Tasks;

namespace UniversalMigrator.Common.NetDocuments.Agents;

public class ApiClientInfoAgent
    : UniversalMigrator.Agents.ApiClientInfoAgent<EmailUserJson, ApiClient, ApiClient, ApiClientInfoResults, ApiClientInfoAgentOptions>
{
    #region Required
    public required ScopeResolverAgentResults ResolvedCabinet { protected get; init; }
    #endregion Required
    #region Constructors
    public ApiClientInfoAgent(IEnumerable<AuthenticationAgentResults<ApiClient>> ApiClientResults)
        : base(ApiClientResults)
    {
    }
    #endregion Constructors
    #region Overrides
    protected override async Task<EmailUserJson?> GetUserAsync(ApiClient ApiClient)
    {
        EmailUserJson? ret = null;
        // The current user is fetched first but returned only if a listed cabinet's Id equals the
        // resolved cabinet's Id; otherwise null is returned.
        var tret = await ApiClient.User.GetCurrentUserAsync();
        if ((await ApiClient.Cabinet.ListAsync())
            .Where(x => x.Id == ResolvedCabinet?.Value?.Id)
            .FirstOrDefault() != null)
        {
            ret = tret;
        }
        return ret;
    }
    #region Primary
    protected override async IAsyncEnumerable<object> ValidateAsync(ApiClientInfoResults ValidApiClients)
    {
        // Host names are compared case-insensitively, so clients on "x.host" and "X.HOST" count as
        // one shard.
        if (ValidApiClients.ByClient
            .Keys
            .Select(x => x.Application.Shard.UserHost.HostName)
            .Distinct(StringComparer.InvariantCultureIgnoreCase)
            .ToList()
            .Count > 1)
        {
            AgentLogger.AuthenticationError_DifferentShards();
            yield break;
        }
        // Two clients signed in as the same email give 1 distinct email against a count of 2, so
        // nothing is yielded.
        if (ValidApiClients.ByClient
            .Values
            .Select(x => x.Email)
            .Distinct()
            .ToList()
            .Count != ValidApiClients.ByClient.Count)
        {
            AgentLogger.AuthenticationError_DuplicateAuthentication();
            yield break;
        }
        yield return ValidApiClients;
    }
    protected override async Task<ImmutableArray<ApiClient>> PrioritizeApiClients(ImmutableDictionary<ApiClient, EmailUserJson> ByClient, ImmutableDictionary<EmailUserJson, ApiClient> ByUser)
    {
        return ByUser.OrderBy(x => x.Key.Email).Select(x => x.Value).ToImmutableArray();
    }
    protected override async Task LogAuthenticatedUsersAsync(ImmutableDictionary<ApiClient, EmailUserJson> ByClient, ImmutableDictionary<EmailUserJson, ApiClient> ByUser)
    {
        foreach (var (User, ApiClient) in ByUser)
        {
            // The null-forgiving operator assumes the cabinet value is set by the time users are
            // logged.
            AgentLogger.Authenticated(x => x.WithEmail(User.Email)
            .WithName(User.DisplayName)
            .WithShard(ApiClient.Application.Shard)
            .WithAccessToken(ApiClient.AuthResponse)
            .WithScope(ResolvedCabinet.Value!));
        }
    }
    #endregion Primary
    #endregion Overrides
}
