/*
 * Extends a generic API-client info agent for the unofficial PracticePanther connection. For each
 * authenticated client it fetches the current user, then validates the set, orders the clients and
 * logs who signed in. ValidateAsync yields the results only when every client is on one shard host
 * and no user appears twice; otherwise it logs one error and yields nothing. ApiClientInfoResults
 * wraps the base results so they can be rebuilt as this type and printed with resource text.
 */
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using System.Text;

using UniversalMigrator.Agents;
using UniversalMigrator.Common.PracticePanther.Unofficial.Resources;
using UniversalMigrator.Connectivity.PracticePanther.Unofficial;

using static UniversalMigrator.Agents.AgentBase<UniversalMigrator.Agents.ApiClientInfoAgentOptions, UniversalMigrator.Agents.AgentBaseArgs>;

namespace UniversalMigrator.Common.PracticePanther.Unofficial.Agents;

public class ApiClientInfoAgent(IEnumerable<AuthenticationAgentResults<ApiClient>> ApiClientResults) : ApiClientInfoAgent<UserListJson, ApiClient, ApiClient, ApiClientInfoResults, ApiClientInfoAgentOptions>(ApiClientResults)
{
    protected override async Task<UserListJson> GetUserAsync(ApiClient ApiClient) => await ApiClient.Users.GetCurrentUserAsync().DefaultAwait();

    protected override async IAsyncEnumerable<object> ValidateAsync(ApiClientInfoResults ValidApiClients)
    {
        // Host names that differ only in case count as one shard, so only two or more truly
        // distinct hosts stop validation.
        if (ValidApiClients.ByClient.Keys.Select(x => x.Shard.HostName).Distinct(StringComparer.InvariantCultureIgnoreCase).ToList().Count > 1) { AgentLogger.AuthenticationError_DifferentShards(); yield break; }
        // If two clients' users share a Guid, there are fewer distinct Guids than entries (for
        // example 1 against 2), and this is treated as a duplicate login.
        if (ValidApiClients.ByClient.Values.Select(x => x.Guid).Distinct().ToList().Count != ValidApiClients.ByClient.Count) { AgentLogger.AuthenticationError_DuplicateAuthentication(); yield break; }
        yield return ValidApiClients;
    }

    /// <summary>
    /// The nullable IsAdmin sorts descending as true, false, then null for users with no role, so
    /// admins come first. Ties are ordered by role name ascending.
    /// </summary>
    protected override async Task<ImmutableArray<ApiClient>> PrioritizeApiClients(
        ImmutableDictionary<ApiClient, UserListJson> ByClient,
        ImmutableDictionary<UserListJson, ApiClient> ByUser) => [.. ByUser
        .Select(x => new { x, IsAdmin = x.Key.Role?.Name.AsText().Equals(Generic.Admin) })
        .OrderByDescending(x => x.IsAdmin)
        .ThenBy(x => x.x.Key.Role?.Name)
        .Select(x => x.x.Value)];

    protected override async Task LogAuthenticatedUsersAsync(
    ImmutableDictionary<ApiClient, UserListJson> ByClient,
    ImmutableDictionary<UserListJson, ApiClient> ByUser)
    {
        // Writes one log entry per authenticated user, with its email, name and its client's
        // shard.
        foreach (var (User, ApiClient) in ByUser) AgentLogger.Authenticated(x => x.WithEmail(User.Email).WithName(User.FirstName, User.LastName).WithShard(ApiClient.Shard));
    }
}

public record ApiClientInfoResults : UniversalMigrator.Agents.ApiClientInfoResults<UserListJson, ApiClient>
{
    public ApiClientInfoResults() { }
    /// <summary>
    /// Copies all seven members so that a base result can be rewrapped as this record type.
    /// </summary>
    public ApiClientInfoResults(UniversalMigrator.Agents.ApiClientInfoResults<UserListJson, ApiClient> Results)
    {
        ApiClients = Results.ApiClients;
        ByClient = Results.ByClient;
        ByUser = Results.ByUser;
        ByClients = Results.ByClients;
        ByUsers = Results.ByUsers;
        DefaultClient = Results.DefaultClient;
        DefaultUser = Results.DefaultUser;
    }
    public override string ToString()
    {
        var sb = new StringBuilder();
        sb.Append(UnofficialPracticePantherResources.Types_ApiClientInfoWrapper);
        sb.Append(UnofficialPracticePantherResources.Types_Record);
        // The space before the closing brace is added only when PrintMembers wrote at least one
        // member.
        if (PrintMembers(sb))
            sb.Append(' ');
        sb.Append('}');
        return sb.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder) => base.PrintMembers(builder);

    public override int GetHashCode() => base.GetHashCode();
}
